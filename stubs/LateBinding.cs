// Stand-in for UnityScript's late-binding runtime (Boo.Lang.Runtime, UnityScript.Lang), which the
// scripts converted from UnityScript call: members are found by name at run time, by reflection.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		/// <summary>
		/// Numbers are converted to the member's type, as UnityScript does.
		/// </summary>
		public static void SetProperty(object target, string name, object value) {
			MemberInfo member = UnityScript.Lang.UnityRuntimeServices.Member(target, name);
			Type type = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
			if (value is IConvertible && type.IsPrimitive)
				value = Convert.ChangeType(value, type);
			if (member is FieldInfo field)
				field.SetValue(target, value);
			else
				((PropertyInfo)member).SetValue(target, value);
		}

		public static bool EqualityOperator(object lhs, object rhs) {
			if (lhs is UnityEngine.Object || rhs is UnityEngine.Object)
				return lhs as UnityEngine.Object == rhs as UnityEngine.Object;
			return Equals(lhs, rhs);
		}

		public static bool ToBool(object value) => value is bool b ? b : value != null;

		/// <summary>
		/// Both operands become double here, so subtracting two ints returns a double, unlike Boo's
		/// runtime, which keeps the operands' numeric type; an operator other than these four
		/// throws NotSupportedException, while Boo's runtime handles the rest.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) {
			double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
			switch (operatorName) {
				case "op_LessThan": return a < b;
				case "op_LessThanOrEqual": return a <= b;
				case "op_GreaterThan": return a > b;
				case "op_Subtraction": return a - b;
				default: throw new NotSupportedException(operatorName);
			}
		}

		public static object GetSlice(object target, string name, object[] args) =>
			((IList)UnityScript.Lang.UnityRuntimeServices.GetProperty(target, name))[Convert.ToInt32(args[0])];
	}
}

namespace UnityScript.Lang {
	public static class UnityRuntimeServices {
		internal static MemberInfo Member(object target, string name) =>
			(MemberInfo)target.GetType().GetField(name) ?? target.GetType().GetProperty(name)
			?? throw new MissingMemberException(target.GetType().Name, name);

		// UnityScript spells a string's Length as length.
		public static object GetProperty(object target, string name) {
			if (target is string s && name == "length")
				return s.Length;
			MemberInfo member = Member(target, name);
			return member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target);
		}

		/// <summary>
		/// A returned IEnumerator starts as a coroutine on the MonoBehaviour.
		/// </summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) {
			MethodInfo method = Array.Find(target.GetType().GetMethods(), m => m.Name == name && m.GetParameters().Length == args.Length)
				?? throw new MissingMethodException(target.GetType().Name, name);
			object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (result is IEnumerator routine && target is MonoBehaviour b)
				b.StartCoroutine(routine);
			return result;
		}
	}
}
