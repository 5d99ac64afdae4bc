using System.Windows.Forms;
using Xunit;


namespace Library.Tests
{
	public class AnimWaitTests
	{

		// given:
		// - a form with an action queued on its message loop
		// --
		// when?
		// - pausing an animation
		// then:
		// - the queued action has run

		[Fact]
		public void DoEventsRunsQueuedMessages()
		{

			using (var form = new Form())
			{

				bool ran = false;
				var handle = form.Handle;

				form.BeginInvoke(new MethodInvoker(() => ran = true));
				AnimWait.DoEvents();

				Assert.True(ran);

			}

		}

	}
}
