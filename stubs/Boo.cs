// STAND-IN OF BOO'S RUNTIME (Boo.Lang.Runtime.RuntimeServices), which compiled UnityScript calls for '+' on strings and for casts.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static object Coerce(object value, Type toType)
		{
			return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}
