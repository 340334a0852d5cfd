using Xunit;
public class Smoke : Play
{
    [Fact]
    public void Starts() { ToGame(); Assert.NotNull(Find("Player")); }
}
