/*
 * Runs three capture commands and checks the line each writes, in order: a response's status,
 * success flag and capabilities, or a fixed message when no response comes back.
 */
using System;
using Xunit;

public class CaptureTests
{
    [Fact]
    public void TheWrapperReadsAResponsesStatusAndDataAndAZeroPointerGivesNothing()
    {
        Game game = new Game();
        game.Do("capture 1", "capture -2", "capture none");
        Assert.Equal(new[] {
            "status Succeeded, succeeded True, capabilities given",
            "status NotConnected, succeeded False, capabilities none",
            "no response came back",
        }, game.output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
