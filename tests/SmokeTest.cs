using QFramework;
using Xunit;

public class SmokeTest
{
    [Fact]
    public void NewGameOpensMainPanelAndGuideStepOne()
    {
        TestGame.Reset();
        TestGame.Start();
        Assert.NotNull(UIMgr.GetPanel<UIMainPanel>());
        Assert.Equal(1, UIMgr.GetPanel<UIGameGuidePanel>().mData.guideKey);
    }
}
