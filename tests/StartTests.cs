using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void BoardIsReadyAfterVsComputer()
    {
        NewGame();
        Assert.Equal(12000, Money(2));
        Assert.False(Shown("MenuPanel"));
    }
}
