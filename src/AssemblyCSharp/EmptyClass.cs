/*
 * Declares an empty class with only a do-nothing parameterless constructor.
 */
namespace AssemblyCSharp
{
	public class EmptyClass
	{
		public EmptyClass ()
		{
		}
	}
}
