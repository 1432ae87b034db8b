using Xunit;

[Collection("Game")]
public class NameFilterTests
{
    [Fact]
    public void NameFilterRefusesAnyNameHoldingABlockedWord()
    {
        Assert.True(InvalidNames.isValidName("飞车手"));
        Assert.False(InvalidNames.isValidName("超级赌场王"));
        Assert.False(InvalidNames.isValidName("fuck"));
    }
}
