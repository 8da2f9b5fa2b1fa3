/*
 * NameValueCollection subtype; StringFormatter.Format reads its pairs as placeholder values.
 */
using System.Collections.Specialized;

namespace SOLVONIX.Helpers
{
	public class Param : NameValueCollection
	{
		public Param()
		{

		}
	}
}
