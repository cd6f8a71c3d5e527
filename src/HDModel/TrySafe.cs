/*
 * Runs an action up to five times, swallowing every exception, and reports whether any attempt
 * completed.
 */
using System;

namespace HDModel
{
	public class TrySafe
	{
		public static bool Try(Action task)
		{
			bool result = false;
			for (int i = 0; i < 5; i++)
			{
				try
				{
					task();
					result = true;
					break;
				}
				catch
				{
				}
			}
			return result;
		}
	}
}
