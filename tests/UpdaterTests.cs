/*
 * Checks that Updater calls each added callback once per frame with that frame's delta time, that
 * adding one delegate twice registers it twice, and that RemoveFun takes away one copy.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UpdaterTests
{
    [Fact]
    public void CallbacksRunOncePerFrameWithDeltaTimeAndRemoveOneCopy()
    {
        PlayerHost.Reset();
        var seen = new List<float>();
        System.Action<float> callback = dt => seen.Add(dt);
        Updater.Instance.AddFun(callback);
        Updater.Instance.AddFun(callback);
        PlayerHost.Frame(0.5f);
        Assert.Equal(new[] { 0.5f, 0.5f }, seen);

        seen.Clear();
        Updater.Instance.RemoveFun(callback);
        PlayerHost.Frame(0.25f);
        Assert.Equal(new[] { 0.25f }, seen);
    }
}
