namespace Library
{
	public class WinUtility
	{

		// given:
		// - nothing
		// --
		// when?
		// - to let the interface keep up
		// then:
		// - process queued window messages

		public static void DoEvents()
		{

			System.Windows.Forms.Application.DoEvents();

		}

	}
}
