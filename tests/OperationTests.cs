/*
 * Tests OperationsManager operations and groups, and the state base classes. An operation stays
 * active until OnOperationEnd, and its WaitFinish enumerator yields until then. A group finishes
 * once all the operations added to it have ended, and skipping a group skips them. EmptyState's
 * work never ends, while a StateBase runs until its DoWork stops.
 */
using System.Collections;
using Common.Operations;
using Common.States;
using Xunit;

public class OperationTests
{
    [Fact]
    public void AnOperationIsTrackedUntilItReportsItsEnd()
    {
        var operation = OperationsManager.GetNew();
        var finished = false;
        operation.OperationFinished += (sender, e) => finished = true;
        var wait = operation.WaitFinish();
        Assert.True(OperationsManager.AnyActive());
        Assert.True(wait.MoveNext());

        operation.OnOperationEnd();
        Assert.True(finished);
        Assert.False(wait.MoveNext());
        Assert.False(OperationsManager.AnyActive());
        // Reading the shared Empty operation shows it finished, and it does not count as active.
        Assert.True(OperationsManager.Empty.Finished);
        Assert.False(OperationsManager.AnyActive());
    }

    [Fact]
    public void AGroupEndsWhenEveryOperationAddedToItHasFinished()
    {
        var group = OperationsManager.GetMultiple();
        var first = OperationsManager.GetNew();
        var last = OperationsManager.GetNew();
        group.Add(first);
        group.Add(last);
        var wait = group.WaitFinish();

        first.OnOperationEnd();
        // With one of two operations ended, the group's wait still yields and operations stay
        // active.
        Assert.True(wait.MoveNext());
        Assert.True(OperationsManager.AnyActive());

        last.OnOperationEnd();
        Assert.False(wait.MoveNext());
        Assert.True(group.Finished);
        Assert.False(OperationsManager.AnyActive());
    }

    [Fact]
    public void SkippingAGroupSkipsItsOperations()
    {
        var group = OperationsManager.GetMultiple();
        var operation = OperationsManager.GetNew();
        var skipped = false;
        operation.OperationSkipped += (sender, e) => skipped = true;
        group.Add(operation);

        group.Skip();
        Assert.True(skipped);
        Assert.True(operation.Skipped);
        // After the skipped operation is ended, nothing is active, the skipped group included.
        operation.OnOperationEnd();
        Assert.False(OperationsManager.AnyActive());
    }

    private class CountdownState : StateBase<int>
    {
        public CountdownState(int steps) : base(steps)
        {
        }

        public override IEnumerator DoWork()
        {
            // Context holds the steps left, with one yield per step: Context 2 gives two MoveNext
            // calls returning true, then false.
            for (; Context > 0; Context--)
            {
                yield return null;
            }
        }
    }

    [Fact]
    public void EmptyStateNeverEndsAndHasNoNextStateUnlikeAStateThatEnds()
    {
        IState empty = new EmptyState();
        var work = empty.DoWork();
        // A hundred steps stand for never ending: each MoveNext on EmptyState's work returns true.
        for (var i = 0; i < 100; i++)
        {
            Assert.True(work.MoveNext());
        }

        Assert.Null(empty.NextGameState);

        StateBase countdown = new CountdownState(2);
        countdown.Start();
        var steps = countdown.DoWork();
        Assert.True(steps.MoveNext());
        Assert.True(steps.MoveNext());
        Assert.False(steps.MoveNext());
        countdown.Cleanup();
    }
}
