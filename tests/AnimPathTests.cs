using System;
using Xunit;


namespace Library.Tests
{
	public class AnimPathTests
	{

		// given:
		// - start, stop and step rate
		// --
		// when?
		// - stepping either way, standing still or with no step
		// then:
		// - plain steps end on the stop, no frames, or a stall

		[Fact]
		public void StepsFromStartToStop()
		{

			var anim = new AnimPath();

			Assert.False(anim.Begin(0, 10, 4));
			Assert.Equal(new decimal[] { 0, 4, 8, 10 }, anim.Path);
			Assert.True(anim.Begin(10, 0, 3));
			Assert.Equal(new decimal[] { 10, 7, 4, 1, 0 }, anim.Path);

			Assert.True(anim.Begin(5, 5, 1));
			Assert.False(anim.Busy);
			Assert.Equal(5, anim.State);

			var stall = Assert.Throws<Exception>(() => anim.Begin(0, 10, 0));
			Assert.Contains("Animation stall", stall.Message);

		}

		// given:
		// - a rate factor with its bounds
		// --
		// when?
		// - accelerating
		// then:
		// - each step multiplies the rate, kept within the bounds

		[Fact]
		public void Accelerates()
		{

			var anim = new AnimPath();

			anim.Begin(0, 100, 10, 2, 5, 40);
			Assert.Equal(new decimal[] { 0, 10, 30, 70, 100 }, anim.Path);

		}

		// given:
		// - bumps before the stop
		// --
		// when?
		// - the gap fits each bump, is too small, or runs downwards
		// then:
		// - stops at each bump, halfway, or mirrored

		[Fact]
		public void BumpsBeforeStop()
		{

			var anim = new AnimPath();

			anim.Begin(0, 100, 30, 0, 0, 0, new decimal[] { 20, 10 });
			Assert.Equal(new decimal[] { 0, 30, 60, 80, 90, 100 }, anim.Path);
			anim.Begin(0, 100, 35, 0, 0, 0, new decimal[] { 20 });
			Assert.Equal(new decimal[] { 0, 35, 70, 85, 100 }, anim.Path);
			anim.Begin(100, 0, 30, 0, 0, 0, new decimal[] { 20, 10 });
			Assert.Equal(new decimal[] { 100, 70, 40, 20, 10, 0 }, anim.Path);

		}

		// given:
		// - a snap past the stop
		// --
		// when?
		// - stepping either way, or after a bump
		// then:
		// - goes past the stop by the snap, then back to it

		[Fact]
		public void SnapsPastStop()
		{

			var anim = new AnimPath();

			anim.Begin(0, 10, 4, 0, 0, 0, new decimal[] { }, 3);
			Assert.Equal(new decimal[] { 0, 4, 8, 12, 13, 10 }, anim.Path);
			anim.Begin(10, 0, 4, 0, 0, 0, new decimal[] { }, 3);
			Assert.Equal(new decimal[] { 10, 6, 2, -2, -3, 0 }, anim.Path);
			anim.Begin(100, 0, 30, 0, 0, 0, new decimal[] { 20 }, 5);
			Assert.Equal(new decimal[] { 100, 70, 40, 20, -5, 0 }, anim.Path);

		}

		// given:
		// - a list of values
		// --
		// when?
		// - several, none or one
		// then:
		// - plays them, stops, or jumps

		[Fact]
		public void PlaysGivenList()
		{

			var anim = new AnimPath();

			Assert.True(anim.Begin(new decimal[] { 1, 2, 3 }));
			Assert.True(anim.Busy);
			Assert.True(anim.Timer());
			Assert.Equal(2, anim.State);
			Assert.True(anim.Halt());
			Assert.Equal(3, anim.State);

			anim.Begin(new decimal[] { 1, 2, 3 });
			Assert.False(anim.Begin(new decimal[] { }));
			Assert.False(anim.Busy);
			Assert.Equal(1, anim.State);

			Assert.True(anim.Begin(new decimal[] { 7 }));
			Assert.False(anim.Busy);
			Assert.Equal(7, anim.State);

		}

		// given:
		// - a running animation
		// --
		// when?
		// - clocking, halting or jumping
		// then:
		// - one frame a call, stop value at once, or a new state

		[Fact]
		public void TimerHaltAndJump()
		{

			var anim = new AnimPath();

			anim.Begin(new decimal[] { 1, 1, 2 });
			Assert.False(anim.Timer());
			Assert.True(anim.Busy);
			Assert.True(anim.Timer());
			Assert.Equal(2, anim.State);
			Assert.False(anim.Busy);
			Assert.False(anim.Timer());

			anim.Begin(0, 10, 4);
			Assert.True(anim.Timer());
			Assert.True(anim.Halt());
			Assert.Equal(10, anim.State);
			Assert.False(anim.Busy);
			Assert.False(anim.Halt());

			anim.Begin(0, 10, 4);
			Assert.True(anim.Jump(5));
			Assert.False(anim.Busy);
			Assert.Equal(5, anim.State);
			Assert.False(anim.Jump(5));

		}

	}
}
