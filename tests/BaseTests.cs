// Tests of TimeRange, the timer the pickups and enemies run on, and of the weapon sway.
using UnityEngine;
using Xunit;

public class BaseTests
{
	// Runs frames of dt seconds and reports whether the timer was due on the last one, updating it
	// once a frame as PickupBase.Update and EnemyState's fire timers do.
	static bool RunTimer(TimeRange t, int frames, float dt)
	{
		bool due = false;
		for (int i = 0; i < frames; i++)
		{
			Host.RunFrame(dt);
			due = t.Update();
		}
		return due;
	}

	[Fact]
	public void TimeRangeIsDueOnceItsPeriodHasPassedAndResetStartsItAgain()
	{
		Host.Reset();
		// PickupBase's bob timer: a 1 to 1 s range.
		TimeRange bob = new TimeRange(1.0f, 1.0f);
		Assert.False(RunTimer(bob, 9, 0.1f));
		Assert.InRange(bob.GetProgress(), 0.85f, 0.95f);
		Assert.True(RunTimer(bob, 2, 0.1f));
		Assert.Equal(1.0f, bob.GetProgress());

		// Reset starts the period again, as PickupBase does each time it flips direction.
		bob.Reset();
		Assert.Equal(0.0f, bob.GetProgress());
		Assert.False(RunTimer(bob, 9, 0.1f));
		Assert.True(RunTimer(bob, 2, 0.1f));

		// EnemyState's fire delay: a new range set from the cover takes effect when it triggers;
		// the period is rolled within the range.
		TimeRange delay = new TimeRange();
		delay.Set(0.5f, 1.5f);
		delay.Trigger();
		Assert.Equal(0.5f, delay.GetStart());
		Assert.Equal(1.5f, delay.GetEnd());
		Assert.False(RunTimer(delay, 4, 0.1f));
		Assert.True(RunTimer(delay, 12, 0.1f));
	}

	[Fact]
	public void WeaponSwaysAgainstTheMouseClampedToMaxAmountAndReturnsToRest()
	{
		Host.Reset();
		GameObject weapon = new GameObject("weapon");
		Vector3 rest = new Vector3(0.1f, -0.2f, 0.3f);
		weapon.transform.localPosition = rest;
		DelayEffect sway = weapon.AddComponent<DelayEffect>();

		// Mouse X of 2 asks for -0.04, clamped to -maxAmount; Mouse Y of -1 gives +0.02.
		Input.SetAxis("Mouse X", 2.0f);
		Input.SetAxis("Mouse Y", -1.0f);
		Host.RunFrame(1.0f / 60.0f);
		Vector3 first = weapon.transform.localPosition;
		Assert.True(first.x < rest.x && first.x > rest.x - sway.maxAmount);
		Assert.True(first.y > rest.y);

		Host.RunFrames(300, 1.0f / 60.0f);
		Vector3 swayed = weapon.transform.localPosition;
		Assert.Equal(rest.x - sway.maxAmount, swayed.x, 3);
		Assert.Equal(rest.y + 0.02f, swayed.y, 3);
		Assert.Equal(rest.z, swayed.z, 5);

		Input.SetAxis("Mouse X", 0.0f);
		Input.SetAxis("Mouse Y", 0.0f);
		Host.RunFrames(300, 1.0f / 60.0f);
		Vector3 back = weapon.transform.localPosition;
		Assert.Equal(rest.x, back.x, 3);
		Assert.Equal(rest.y, back.y, 3);
	}
}
