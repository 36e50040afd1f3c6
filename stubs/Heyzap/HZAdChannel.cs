// Stand-in plumbing shared by the Heyzap ad kinds (not part of the SDK): the display listener and what it is told.
namespace Heyzap
{
	internal class HZAdChannel
	{
		System.Action<string, string> listener;

		public void Listen(System.Action<string, string> l)
		{
			listener = l;
		}

		public void Tell(params string[] states)
		{
			foreach (string state in states)
			{
				if (listener != null)
				{
					listener(state, "default");
				}
			}
		}
	}
}
