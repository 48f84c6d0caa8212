/*
 * Builds the card collection view when the panel is initialized. Each template entry whose numeric
 * key is above 100 gets a row under Content, and InitChild spawns a four- or five-piece jigsaw
 * prefab into that row. It then fills in the description, name, level badge, icon and per-piece
 * chip counts. Pieces whose owned count is below the requirement for the next level are drawn with
 * a gray material. That material is created once in OnInit and destroyed in OnClose. After all
 * rows are built, the panel broadcasts FlushCardRed with false, and the close button closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public partial class UICardPanel : UIPanel
    {
        [SerializeField] private GameObject jigsaw_4;//四拼图
        [SerializeField] private GameObject jigsaw_5;//五拼图
        private Material m_grayMaterial;
        override protected void ProcessMsg(int eventId, QMsg msg)
        {
        }

        override protected void OnInit(IUIData uiData)
        {
            mData = uiData as UICardPanelData ?? new UICardPanelData();
            m_grayMaterial = new Material(Shader.Find("Starry/Sprite/Gray"));
            var content = Content;
            // The first child under Content is the template. Existing children are reused in
            // order, and clones of the template are made only when more entries remain than
            // children. They are cloned from a copy taken before the first child is filled.
            Transform child = UnityEngine.Object.Instantiate(content.GetChild(0));
            // Index of the next row to fill. It only grows for accepted entries, so rows stay
            // packed with no gaps for skipped keys.
            int count = 0;
            foreach (var p in FluidTemplate.Lis())
            {
                // Keys whose integer value is 100 or less get no row. The key must parse as an
                // integer or int.Parse throws.
                if (int.Parse(p.key) > 100)
                {
                    Transform transform;
                    // Rows already under Content are filled first. A clone is added only after
                    // they run out.
                    if (count < content.childCount)
                    {
                        transform = content.GetChild(count);
                    }
                    else
                    {
                        transform = UnityEngine.Object.Instantiate(child);
                        transform.SetParent(content);
                        // The scale is reset after reparenting so the clone matches the template's
                        // size inside Content.
                        transform.localScale = Vector3.one;
                    }
                    InitChild(transform, p.key);
                    count++;
                }
            }
            // The unparented template copy was only a source for clones and is removed once every
            // row exists.
            UnityEngine.Object.Destroy(child.gameObject);
            // In this document UIGetCardPanel listens for this event and hides the Red marker on
            // its card button.
            EventMgr.Notify<bool>(EventTypes.FlushCardRed, false);
        }

        override protected void OnOpen(IUIData uiData)
        {

        }

        private void InitChild(Transform child, string key)
        {
            // Keys 103 through 110 inclusive count as locked. For example, 105 is locked and 111
            // is not. A locked card gets an empty description and name key "5015". Its level badge
            // and jigsaw pieces are hidden, and the NotOpen overlay is shown for four-piece cards.
            var isLockedCard = int.Parse(key) <= 110 && int.Parse(key) >= 103;
            var fluidTemplate = FluidTemplate.Tem(key);
            // When the player does not own the card, card is null. The level and every chip count
            // then read as 0.
            var card = CardManager.instance.GetCardById(int.Parse(fluidTemplate.key));
            GameObject jigsawGo = null;
            if (fluidTemplate.chip_num == 4)
            {
                jigsawGo = jigsaw_4;
            }
            else if (fluidTemplate.chip_num == 5)
            {
                jigsawGo = jigsaw_5;
            }
            var spawnGo = UnityEngine.Object.Instantiate(jigsawGo);
            spawnGo.transform.SetParent(child);
            spawnGo.transform.localPosition = Vector3.zero;
            spawnGo.transform.localScale = Vector3.one;
            var descText = spawnGo.transform.Find("Des").GetComponent<Text>();
            var nameText = spawnGo.transform.Find("Name").GetComponent<LocalizationText>();
            var iconImage = spawnGo.transform.Find("Frame/Icon").GetComponent<Image>();
            var levelText = spawnGo.transform.Find("LevelBg/Level").GetComponent<Text>();

            var level = card == null ? 0 : card.Level;
            // The level is clamped to the template's level_max. For example, an owned level of 7
            // with level_max 5 displays as 5.
            level = Mathf.Min(fluidTemplate.level_max, level);
            descText.gameObject.SetActive(true);
            // effect_value is a comma list indexed by level, and level 0 uses index 1, the same
            // value as level 1. The two formula-rate buffs divide it by 1000 and every other buff
            // divides by 100. For example, an entry of 250 becomes 2.5 for a non-formula buff.
            descText.text = isLockedCard ? string.Empty : string.Format(CardManager.instance.GetBuffDes((CardBuff)fluidTemplate.effect_type),
                int.Parse(GameCommon.StringToList_comma(fluidTemplate.effect_value)[level == 0 ? 1 : level]) / (fluidTemplate.effect_type == (int)CardBuff.curFormulaRate || fluidTemplate.effect_type == (int)CardBuff.firstFormulaRate ? 1000f : 100f));
            nameText.KeyString = isLockedCard ? "5015" : fluidTemplate.name.ToString();
            levelText.text = level.ToString();
            var needList = GameCommon.StringToList_comma(fluidTemplate.chip_levelup_need_num);
            // The card is at max level once level reaches the number of entries in
            // chip_levelup_need_num. With three entries, level 3 is max.
            var isLevelMax = level >= needList.Count;
            levelText.gameObject.SetActiveOptimize(!isLevelMax);
            // Badge sprite: level 0 takes tujiannew_level0, max level takes tujiannew_levelmax,
            // and any other level takes tujiannew_level.
            levelText.transform.parent.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, level == 0 ? "tujiannew_level0" : isLevelMax ? "tujiannew_levelmax" : "tujiannew_level");
            levelText.transform.parent.GetComponent<Image>().SetNativeSize();
            levelText.transform.parent.GetComponent<Image>().gameObject.SetActiveOptimize(!isLockedCard);
            iconImage.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, fluidTemplate.img_name);
            iconImage.SetNativeSize();

            for (int i = 0; i < fluidTemplate.chip_num; i++)
            {
                // Child i of the icon is piece i. Its sprite name is img_name followed by _1
                // through _5.
                Image jigsaw = iconImage.transform.GetChild(i).GetComponent<Image>();
                jigsaw.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, fluidTemplate.img_name + "_" + (i + 1));
                jigsaw.SetNativeSize();
                jigsaw.gameObject.SetActiveOptimize(!isLockedCard);
                // At max level there is no next entry, so the last one is shown.
                var needNum = needList[isLevelMax ? needList.Count - 1 : level];
                // Chip counts come from Chip_1 to Chip_5 by piece index.
                var currentNum = card == null ? 0 : i == 0 ? card.Chip_1 : i == 1 ? card.Chip_2 : i == 2 ? card.Chip_3 : i == 3 ? card.Chip_4 : i == 4 ? card.Chip_5 : 0;
                var isLack = currentNum < int.Parse(needNum);
                // The count label stays empty at 0 or 1 owned. Above that it shows owned/needed
                // and turns red when short. For example, owning 2 of 3 shows a red 2/3.
                jigsaw.transform.GetChild(0).GetComponent<Text>().text = currentNum <= 1 ? string.Empty : string.Format(isLack ? "<color=red>{0}</color>/{1}" : "{0}/{1}", currentNum, needNum);

                // Setting the material to null restores the default UI material for pieces that
                // meet the requirement.
                jigsaw.material = isLack ? m_grayMaterial : null;
            }

            if (fluidTemplate.chip_num == 4)
            {
                // Only the four-piece prefab is looked up for a NotOpen overlay.
                spawnGo.transform.Find("Frame/NotOpen").gameObject.SetActiveOptimize(isLockedCard);
            }
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();

            BtnClose.onClick.AddListener(() =>
            {
                this.CloseSelf();
            });
        }

        override protected void OnShow()
        {

        }

        override protected void OnHide()
        {

        }


        override protected void OnClose()
        {
            // Releases the gray material that OnInit created. Each initialization creates a new
            // one.
            UnityEngine.Object.Destroy(m_grayMaterial);
        }
    }
}
