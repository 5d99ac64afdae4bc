namespace Library
{
	public class AnimWait
	{

		// given:
		// - nothing
		// --
		// when?
		// - to pause animation
		// then:
		// - process messages

		public static void DoEvents()
		{

			// Lets queued window messages run so the interface keeps repainting while an animation
			// pauses.
			WinUtility.DoEvents();

		}

	}
}
