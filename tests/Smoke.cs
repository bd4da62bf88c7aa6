using Xunit;
public class SmokeTests { [Fact] public void runs() { Assert.True(true); } }
