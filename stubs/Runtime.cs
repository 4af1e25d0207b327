// Working replacement for the Boo / UnityScript runtime that the decompiled scripts call: dynamic
// operators on boxed values, conversions, late-bound calls, UnityScript's Array and builtins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        static bool IsNumber(object o) => o is int || o is float || o is double || o is long || o is short || o is byte || o is uint || o is decimal;
        static bool IsInteger(object o) => o is int || o is long || o is short || o is byte || o is uint;

        /// <summary>Arithmetic and comparison on boxed numbers (int promoted to float); + concatenates when a side is a string.</summary>
        public static object InvokeBinaryOperator(string op, object a, object b)
        {
            if (op == "op_Addition" && (a is string || b is string)) return Str(a) + Str(b);
            if (!IsNumber(a) || !IsNumber(b)) throw new InvalidOperationException(op + " is not defined for " + (a?.GetType().Name ?? "null") + " and " + (b?.GetType().Name ?? "null"));
            if (IsInteger(a) && IsInteger(b))
            {
                long x = Convert.ToInt64(a), y = Convert.ToInt64(b);
                switch (op)
                {
                    case "op_Addition": return (int)(x + y);
                    case "op_Subtraction": return (int)(x - y);
                    case "op_Multiply": return (int)(x * y);
                    case "op_Division": return (int)(x / y);
                }
            }
            double p = Convert.ToDouble(a), q = Convert.ToDouble(b);
            // Only the four arithmetic operators and the orderings are handled here; any other
            // operator, such as op_Modulus, throws, unlike Boo's runtime, which evaluates those on
            // numbers too.
            switch (op)
            {
                case "op_Addition": return (float)(p + q);
                case "op_Subtraction": return (float)(p - q);
                case "op_Multiply": return (float)(p * q);
                case "op_Division": return (float)(p / q);
                case "op_GreaterThan": return p > q;
                case "op_GreaterThanOrEqual": return p >= q;
                case "op_LessThan": return p < q;
                case "op_LessThanOrEqual": return p <= q;
            }
            throw new InvalidOperationException(op);
        }
        public static string op_Addition(string a, string b) => a + b;
        public static string op_Addition(string a, object b) => a + Str(b);
        public static string op_Addition(object a, string b) => Str(a) + b;
        static string Str(object o) => o is float f ? f.ToString(CultureInfo.InvariantCulture) : o is double d ? d.ToString(CultureInfo.InvariantCulture) : o?.ToString() ?? "";

        /// <summary>Numbers compare across types; anything else by Equals (strings by value, null with null).</summary>
        public static bool EqualityOperator(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
            return a.Equals(b);
        }
        public static int UnboxInt32(object o) => o is int i ? i : o is string s ? int.Parse(s, CultureInfo.InvariantCulture) : Convert.ToInt32(o, CultureInfo.InvariantCulture);
        public static float UnboxSingle(object o) => o is float f ? f : o is string s ? float.Parse(s, CultureInfo.InvariantCulture) : Convert.ToSingle(o, CultureInfo.InvariantCulture);
        public static bool UnboxBoolean(object o) => o is bool b ? b : Convert.ToBoolean(o, CultureInfo.InvariantCulture);
        /// <summary>Truth as the scripts test it: null, false, zero and the empty string are false.</summary>
        public static bool ToBool(object o) => o switch
        {
            null => false,
            bool b => b,
            string s => s.Length > 0,
            UnityEngine.Object u => u,
            _ => !IsNumber(o) || Convert.ToDouble(o) != 0,
        };
        public static object Coerce(object o, Type t)
        {
            if (o == null || t.IsInstanceOfType(o)) return o;
            if (t == typeof(string)) return Str(o);
            if (t.IsArray && o is IEnumerable e) { var items = e.Cast<object>().ToArray(); var a = System.Array.CreateInstance(t.GetElementType(), items.Length); for (int i = 0; i < items.Length; i++) a.SetValue(Coerce(items[i], t.GetElementType()), i); return a; }
            return Convert.ChangeType(o, t, CultureInfo.InvariantCulture);
        }
    }
}

namespace UnityScript.Lang
{
    /// <summary>UnityScript's dynamic array: a list of objects (an IList) whose setter grows it.</summary>
    public class Array : CollectionBase
    {
        public Array() { }
        public Array(params object[] values) { InnerList.AddRange(values); }
        public object this[int i]
        {
            get => InnerList[i];
            set { while (InnerList.Count <= i) InnerList.Add(null); InnerList[i] = value; }
        }
        public int length
        {
            get => InnerList.Count;
            set { while (InnerList.Count < value) InnerList.Add(null); if (InnerList.Count > value) InnerList.RemoveRange(value, InnerList.Count - value); }
        }
        public int Push(object value) => InnerList.Add(value) + 1;
        public int push(object value) => Push(value);
        public void Add(object value) => InnerList.Add(value);
        public static implicit operator object[](Array a) => a.InnerList.ToArray();
    }

    public static class UnityBuiltins
    {
        /// <summary>The leading integer of a string (0 when there is none); numbers are truncated.</summary>
        public static int parseInt(string s)
        {
            var m = System.Text.RegularExpressions.Regex.Match(s ?? "", @"^\s*[-+]?\d+");
            return m.Success && int.TryParse(m.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
        }
        public static int parseInt(float f) => (int)f;
        public static int parseInt(double d) => (int)d;
        public static int parseInt(int i) => i;
        public static int parseInt(object o) => o is string s ? parseInt(s) : o == null ? 0 : (int)Convert.ToDouble(o, CultureInfo.InvariantCulture);
        /// <summary>The leading number of a string (0 when there is none).</summary>
        public static float parseFloat(string s)
        {
            var m = System.Text.RegularExpressions.Regex.Match(s ?? "", @"^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
            return m.Success ? float.Parse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture) : 0;
        }
        public static float parseFloat(float f) => f;
        public static float parseFloat(int i) => i;
        public static float parseFloat(object o) => o is string s ? parseFloat(s) : o == null ? 0 : Convert.ToSingle(o, CultureInfo.InvariantCulture);
    }

    public static class UnityRuntimeServices
    {
        /// <summary>Calls the named method (static when the target is a Type), choosing the overload by the arguments' runtime types.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBase)
        {
            bool isStatic = target is Type;
            Type t = isStatic ? (Type)target : target.GetType();
            var methods = t.GetMethods(BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance)).Where(m => m.Name == name).ToList();
            foreach (bool exact in new[] { true, false })
                foreach (MethodInfo m in methods)
                {
                    object[] call = Fit(m.GetParameters(), args, exact);
                    if (call != null) return m.Invoke(isStatic ? null : target, call);
                }
            throw new MissingMethodException(t.Name, name);
        }

        /// <summary>The arguments laid out for these parameters (optional ones filled, a params array packed), or null when they don't fit.</summary>
        static object[] Fit(ParameterInfo[] ps, object[] args, bool exact)
        {
            var call = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                if (i == ps.Length - 1 && ps[i].IsDefined(typeof(ParamArrayAttribute)) && !(args.Length == ps.Length && pt.IsInstanceOfType(args[i])))
                {
                    var rest = System.Array.CreateInstance(pt.GetElementType(), Math.Max(0, args.Length - i));
                    for (int j = i; j < args.Length; j++)
                    {
                        if (!Fits(pt.GetElementType(), args[j], exact)) return null;
                        rest.SetValue(Boo.Lang.Runtime.RuntimeServices.Coerce(args[j], pt.GetElementType()), j - i);
                    }
                    call[i] = rest;
                    return call;
                }
                if (i >= args.Length)
                {
                    if (!ps[i].IsOptional) return null;
                    call[i] = ps[i].DefaultValue;
                    continue;
                }
                if (!Fits(pt, args[i], exact)) return null;
                call[i] = Boo.Lang.Runtime.RuntimeServices.Coerce(args[i], pt);
            }
            return args.Length <= ps.Length ? call : null;
        }

        static bool Fits(Type pt, object arg, bool exact) =>
            arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg) || !exact && (pt == typeof(object) || arg is IConvertible && (pt.IsPrimitive || pt == typeof(string)));
    }
}
