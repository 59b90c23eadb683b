using Xunit;

// The engine stand-in is one global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StringLoggingExtensionsTests
{
    [Fact]
    public void WrapsTheMessageInRichTextTagsThatNest()
    {
        Assert.Equal("<color=red><b>hi</b></color>", "hi".Bold().Colored(Colors.red));
        Assert.Equal("<color=#ff0000>hi</color>", "hi".Colored("#ff0000"));
        Assert.Equal("<i><size=14>hi</size></i>", "hi".Sized(14).Italics());
    }
}
