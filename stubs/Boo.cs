// Stand-in for the Boo language runtime that compiled UnityScript calls (no registry serves it):
// only the members that src/ calls. Numbers are combined and compared by value.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value) => value is bool b ? b : value != null && (!IsNumber(value) || Convert.ToDouble(value) != 0);

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
			switch (operatorName)
			{
				case "op_GreaterThan": return a > b;
				case "op_Addition": return Number(a + b, lhs, rhs);
				case "op_Multiply": return Number(a * b, lhs, rhs);
				default: throw new MissingMethodException(operatorName);
			}
		}

		/// <summary>The result takes the wider operand type: double, then float, then int.</summary>
		static object Number(double value, object lhs, object rhs) =>
			lhs is double || rhs is double ? value : lhs is float || rhs is float ? (object)(float)value : (int)value;

		public static bool EqualityOperator(object lhs, object rhs) =>
			IsNumber(lhs) && IsNumber(rhs) ? Convert.ToDouble(lhs) == Convert.ToDouble(rhs) : Equals(lhs, rhs);

		/// <summary>Sets a public field or property by name, converting the value to its type.</summary>
		public static void SetProperty(object target, string name, object value)
		{
			var field = target.GetType().GetField(name);
			if (field != null)
				field.SetValue(target, Convert.ChangeType(value, field.FieldType));
			else
			{
				var property = target.GetType().GetProperty(name);
				property.SetValue(target, Convert.ChangeType(value, property.PropertyType));
			}
		}

		static bool IsNumber(object value) => value is IConvertible c && c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal;
	}
}
