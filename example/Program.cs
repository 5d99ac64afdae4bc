using System;
using Library;


namespace Example
{
	public class Program
	{

		// given:
		// - start, stop and step rate
		// --
		// when?
		// - run from the command line
		// then:
		// - play the animation
		// - print each state, one a line

		public static void Main(string[] args)
		{

			var anim = new AnimPath();

			anim.Begin(decimal.Parse(args[0]), decimal.Parse(args[1]), decimal.Parse(args[2]));
			Console.WriteLine(anim.State);

			while (anim.Busy)
			{

				anim.Timer();
				AnimWait.DoEvents();
				Console.WriteLine(anim.State);

			}

		}

	}
}
