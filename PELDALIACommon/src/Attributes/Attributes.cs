using System;
using System.Reflection;

namespace PELDALIA.Common.Attributes
{
	/// <summary>
	/// Marks a static field or a class as a user setting.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property)]
	public class SettingsAttribute : Attribute
	{
	}

	public static class Attributes
	{
		/// <summary>
		/// Returns the attribute of the given type (or a subclass of it) on a member of a type,
		/// null when the member or the attribute is missing.
		/// </summary>
		public static Attribute GetAttribute(Type type, string member, Type attribute)
		{
			foreach (MemberInfo info in type.GetMember(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance))
			{
				object[] found = info.GetCustomAttributes(attribute, true);
				if (found.Length > 0)
					return (Attribute)found[0];
			}
			return null;
		}
	}
}
