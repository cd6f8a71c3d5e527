/*
 * Checks that a spring reaches and stays on its target and finishes once, and that Try retries a
 * throwing task up to five runs.
 */
using System;
using HDModel;
using UnityEngine;
using Xunit;

public class EngineScriptTests : SceneTest
{
	[Fact]
	public void SpringMovesToItsTargetSnapsAndFinishesOnceAndBeginAgainReusesIt()
	{
		GameObject ball = new GameObject("Ball");
		HDSpring spring = HDSpring.Begin(ball, new Vector3(10f, 0f, 0f), 8f);
		spring.onFinished = () => throw new InvalidOperationException("the first callback was not dropped");
		// A second Begin on the same object returns the same component with a new target; the
		// throwing callback must not run, so that Begin drops it.
		Assert.Same(spring, HDSpring.Begin(ball, new Vector3(0f, 20f, 0f), 8f));
		int nCalls = 0;
		spring.onFinished = () =>
		{
			nCalls++;
			Assert.Same(spring, HDSpring.current);
		};

		Engine.RunFrame();
		// After one frame the ball should be partway toward y = 20, neither still nor already
		// there.
		Assert.InRange(ball.transform.localPosition.y, 1f, 19f);
		for (int i = 0; i < 300; i++)
		{
			Engine.RunFrame();
		}

		Assert.Equal(new Vector3(0f, 20f, 0f), ball.transform.localPosition);
		Assert.False(spring.enabled);
		Assert.Equal(1, nCalls);
		Assert.Null(HDSpring.current);
	}

	[Fact]
	public void TryRunsUntilATaskDoesNotThrowAndGivesUpAfterFiveThrows()
	{
		int nRuns = 0;
		Assert.True(TrySafe.Try(() =>
		{
			if (++nRuns < 3)
			{
				throw new InvalidOperationException();
			}
		}));
		Assert.Equal(3, nRuns);

		nRuns = 0;
		// A task that always throws runs five times, then Try returns false.
		Assert.False(TrySafe.Try(() =>
		{
			nRuns++;
			throw new InvalidOperationException();
		}));
		Assert.Equal(5, nRuns);
	}
}
