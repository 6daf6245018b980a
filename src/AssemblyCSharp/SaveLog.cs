/*
 * Declares an empty class that has only a parameterless constructor.
 */
using UnityEngine;


namespace AssemblyCSharp
{
	public class SaveLog
	{
		public SaveLog()
		{
		}
	}
}
