/*
 * Checks that a handler removing itself during SetEvent does not stop later handlers in the same
 * dispatch, and that it is gone by the next dispatch.
 */
using System.Collections.Generic;
using Xunit;

public class EventManagerTests
{
    [Fact]
    public void HandlerMayUnsubscribeWhileTheEventRuns()
    {
        List<object> calls = new List<object>();
        System.Action<object> first = null;
        first = arg =>
        {
            calls.Add("first " + arg);
            EventManager.Unsubscribe("Test", first);
        };
        EventManager.Subscribe("Test", first);
        // EventManager is static, so this handler stays subscribed to "Test" after the test ends.
        EventManager.Subscribe("Test", arg => calls.Add("second " + arg));
        EventManager.SetEvent("Test", 1);
        EventManager.SetEvent("Test", 2);
        Assert.Equal(new object[] { "first 1", "second 1", "second 2" }, calls);
    }
}
