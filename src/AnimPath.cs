using System;


namespace Library
{
	/// <summary>
	/// Holds a precomputed list of values and hands out one per Timer call; Frame of -1 means idle,
	/// otherwise it indexes the value already shown.
	/// </summary>
	public class AnimPath
	{

		public decimal[] Path;
		public int Frame;
		public decimal State;
		public decimal Start;
		public decimal Stop;

		// given:
		// - nothing
		// --
		// when?
		// - constructing
		// then:
		// - reset variables

		public AnimPath()
		{

			Reset();

		}

		// given:
		// - nothing
		// --
		// when?
		// - to check whether animation not finished
		// then:
		// - say whether animating

		public bool Busy
		{

			get
			{

				bool busy = false;

				// Frame -1 is the only idle marker; any other value means frames remain.
				if (Frame != -1)
				{
					busy = true;
				}

				return busy;

			}

		}

		// given:
		// - nothing
		// --
		// when?
		// - to reset all values
		// then:
		// - reset values

		public void Reset()
		{

			// initial values
			Path = new decimal[] { };
			Frame = -1;
			State = 0;
			Start = 0;
			Stop = 0;

		}

		// given:
		// - new state
		// --
		// when?
		// - need to set new and only state
		// then:
		// - stop animation, if any
		// - remove any animation
		// - keep changed flag
		// - return changed flag

		public bool Jump(decimal State)
		{

			bool changed = false;

			// remove old values
			Path = new decimal[] { };
			Frame = -1;

			if (this.State != State)
			{
				this.State = State;
				changed = true;
			}

			// Keeps Start and Stop equal to the state so a later Halt cannot move it.
			Start = this.State;
			Stop = this.State;

			return changed;

		}

		// given:
		// - start value
		// - stop value
		// - initial rate of change
		// --
		// when?
		// - need to start animation
		// then:
		// - construct animation data
		// - if no animation
		// - - stop it
		// - set value, if needed
		// - return changed flag

		public bool Begin(decimal Start, decimal Stop, decimal StepRate)
		{

			return Begin(Start, Stop, StepRate, 0, 0, 0);

		}

		// given:
		// - start value
		// - stop value
		// - initial rate of change
		// - change of rate of change every frame
		// - minimum rate of change
		// - maximum rate of change
		// --
		// when?
		// - need to start animation
		// then:
		// - construct animation data
		// - if no animation
		// - - stop it
		// - set value, if needed
		// - return changed flag

		public bool Begin(decimal Start, decimal Stop, decimal StepRate, decimal StepFactor, decimal StepMin, decimal StepMax)
		{

			return Begin(Start, Stop, StepRate, StepFactor, StepMin, StepMax, new decimal[] { });

		}

		// given:
		// - start value
		// - stop value
		// - initial rate of change
		// - change of rate of change every frame
		// - minimum rate of change
		// - maximum rate of change
		// - steps before stop to reverse
		// --
		// when?
		// - need to start animation
		// then:
		// - construct animation data
		// - if no animation
		// - - stop it
		// - set value, if needed
		// - return changed flag

		public bool Begin(decimal Start, decimal Stop, decimal StepRate, decimal StepFactor, decimal StepMin, decimal StepMax, decimal[] Bump)
		{

			return Begin(Start, Stop, StepRate, StepFactor, StepMin, StepMax, Bump, 0);

		}

		// given:
		// - start value
		// - stop value
		// - initial rate of change
		// - change of rate of change every frame
		// - minimum rate of change
		// - maximum rate of change
		// - steps before stop to reverse
		// - steps past start and stop
		// --
		// when?
		// - need to start animation
		// then:
		// - construct animation data
		// - if no animation
		// - - stop it
		// - set value, if needed
		// - return changed flag

		public bool Begin(decimal Start, decimal Stop, decimal StepRate, decimal StepFactor, decimal StepMin, decimal StepMax, decimal[] Bump, decimal Snap)
		{

			bool changed = false;

			if (Start != Stop)
			{

				var values = new System.Collections.ArrayList();

				decimal last;
				decimal spaceUp;
				decimal spaceDown;
				int mode = 0;
				int bumpIndex = 0;

				decimal rate = StepRate;
				decimal value = Start;

				while (true)
				{

					// append next value
					values.Add(value);

					// check for end
					if (value == Stop)
					{
						break;
					}

					switch (mode)
					{

						// stepping
						case 0:

							// check for error
							if (rate == 0)
							{

								// throw exception
								throw new Exception("AnimPath - Animation stall {next step is 0}");

							}

							// remember last
							last = value;

							switch (System.Math.Sign(Stop - Start))
							{

								// positive direction
								case 1:

									// take step
									value += rate;

									// check for bump stepping
									if (Bump.Length > 0)
									{

										// check for bump out
										if (value >= Stop - Bump[bumpIndex])
										{

											// loop
											while (true)
											{

												// check for step{start to stop - bump}  big enough
												spaceUp = Stop - Bump[bumpIndex] - last;
												// Only jumps to Stop minus the bump if the gap from
												// the last value is at least the bump itself, e.g.
												// last 80, Stop 100, bump 10 gives space 10, so
												// value becomes 90.
												if (spaceUp >= Bump[bumpIndex])
												{

													// move to bump rate
													value = Stop - Bump[bumpIndex];

													break;

												}

												// check for at last bump
												if (bumpIndex == Bump.Length -1)
												{

													// stop before stop
													value = (last + Stop) / 2;

													break;

												}

												// remember next bump
												bumpIndex += 1;

											} // loop

											// not stepping anymore
											mode = 1;

										} // bump out

									} // bump stepping
									else if (Snap > 0)
									{

										// check for snap back
										if (value >= Stop + Snap)
										{

											// snap
											value = Stop + Snap;

											// not stepping
											mode = 2;

										}

									} // snapping
									else
									{

										// check for reach stop
										if (value >= Stop)
										{

											// step last
											value = Stop;

										}

									} // not snapping, not bumping

									break;

								// negative direction
								case -1:

									// take step
									value -= rate;

									// check for bump stepping
									if (Bump.Length > 0)
									{

										// check for bump out
										if (value <= Stop + Bump[bumpIndex])
										{

											// loop
											while (true)
											{

												// check for step{start to stop - bump}  big enough
												spaceDown = last - (Stop + Bump[bumpIndex]);
												if (spaceDown >= Bump[bumpIndex])
												{

													// move to bump rate
													value = Stop + Bump[bumpIndex];

													break;

												}

												// check for at last bump
												if (bumpIndex == Bump.Length -1)
												{

													// stop before stop
													value = (last + Stop) / 2;

													break;

												}

												// remember next bump
												bumpIndex += 1;

											} // loop

											// not stepping anymore
											mode = 1;

										} // bump out

									} // bump stepping
									else if (Snap > 0)
									{

										// check for snap back
										if (value <= Stop - Snap)
										{

											// snap
											value = Stop - Snap;

											// not stepping
											mode = 2;

										}

									} // snapping
									else
									{

										// check for reach stop
										if (value <= Stop)
										{

											// step last
											value = Stop;

										}

									} // not snapping, not bumping

									break;

							} // switch

							// check for accelerating
							if (StepFactor != 0)
							{

								// accelerate
								// Rate is clamped after each step, so StepMin and StepMax must
								// both be set when StepFactor is nonzero; with the zero defaults
								// every rate becomes 0 and the next step throws the stall
								// exception.
								rate = System.Math.Max(StepMin, System.Math.Min(StepMax, rate * StepFactor));

							} // accelerating

							break;

						// bump stepping
						case 1:

							// check for at last bump
							if (bumpIndex == Bump.Length -1)
							{

								// check for snap back
								if (Snap > 0)
								{

									// snap
									value = Stop + Snap * System.Math.Sign(Stop - Start);

									// not stepping
									mode = 2;

								}
								else
								{

									// step last
									value = Stop;

								}

								break;

							} // at last bump

							// remember bump
							bumpIndex += 1;

							// time next bump
							value = Stop - Bump[bumpIndex] * System.Math.Sign(Stop - Start);

							break;

						// snapping
						case 2:

							// step last
							value = Stop;

							break;

					} // switch

				} // loop

				// build path
				Path = (decimal[]) values.ToArray(typeof(decimal));

				// wait for first frame
				Frame = 0;

			} // animation
			else
			{

				Path = new decimal[] { };
				Frame = -1;

			} // no animation

			// State jumps to Start at once, even if the path is empty because Start equals Stop.
			if (State != Start)
			{
				State = Start;
				changed = true;
			}

			this.Start = Start;
			this.Stop = Stop;

			return changed;

		}

		// given:
		// - animation values
		// --
		// when?
		// - need to build animation values
		// then:
		// - build values
		// - change state
		// - return changed flag

		public bool Begin(decimal[] Path)
		{

			bool changed = false;

			// One value means a jump with no frames, since Timer needs at least two entries to
			// move to.
			switch(Path.Length)
			{

				// stop animation
				case 0:

					// remove values
					this.Path = new decimal[] { };
					Frame = -1;
					Start = State;
					Stop = State;

					break;

				// jump
				case 1:

					// remove values
					this.Path = new decimal[] { };
					Frame = -1;

					// check for changed
					if (State != Path[0])
					{

						State = Path[0];
						changed = true;

					}

					Start = State;
					Stop = State;

					break;

				// animate
				default:

					// build path
					this.Path = Path;

					// wait for first frame
					Frame = 0;

					// check for changed
					if (State != Path[0])
					{

						State = Path[0];
						changed = true;

					}

					Start = Path[0];
					// Halt jumps to this last value, so it must match the final path entry.
					Stop = Path[Path.Length -1];

					break;

			}

			return changed;

		}

		// given:
		// - nothing
		// --
		// when?
		// - need to interrupt animation
		// then:
		// - jump to animation stop
		// - tag as stopped
		// - return changed flag

		public bool Halt()
		{

			bool changed = false;

			// check for animation
			if (Frame != -1)
			{

				// check for changed
				if (State != Stop)
				{

					// Stops at the end value rather than the current one, so an interrupted
					// animation still finishes in place.
					State = Stop;
					changed = true;

				}

				Frame = -1;

			} // animation

			return changed;

		}

		// given:
		// - nothing
		// --
		// when?
		// - clocking point
		// then:
		// - continue animation
		// - if animation running
		// - - go to next frame
		// - - change state, if needed
		// - - check for animation finish
		// - - - stop it
		// - return changed flag

		public bool Timer()
		{

			bool changed = false;

			// check for animation
			if (Frame != -1)
			{

				// move frame
				Frame += 1;

				// update value
				if (State != Path[Frame])
				{
					State = Path[Frame];
					changed = true;
				}

				// check for ended
				if (Frame == Path.Length -1)
				{

					// mark ended
					Frame = -1;

				} // ended

			} // animation

			return changed;

		}

	}
}
