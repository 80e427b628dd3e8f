/*
 * Four UI status levels with implicit values 0 to 3.
 */
using PELDALIA.Common.Attributes;

namespace PELDALIA.Common.UI
{
	public enum Status
	{
		NONE,
		ERROR,
		WARNING,
		OK
	}
}
