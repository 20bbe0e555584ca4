/*
 * Each check takes the argument as a lambda such as () => name, then compiles and runs it to get
 * the value. On failure, NameOf reads the parameter name from the lambda's body. That body must be
 * a member access, as a captured variable is, or else the cast in NameOf throws
 * InvalidCastException, though only once the check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace System
{
	/// <summary>
	/// Argument checks that take the argument as an expression, so that the exception names it.
	/// </summary>
	static class Require
	{
		internal static void ArgumentNotNull<T>(Expression<Func<T>> argument)
		{
			if (argument.Compile()() == null)
			{
				throw new ArgumentNullException(NameOf(argument));
			}
		}

		internal static void ArgumentNotNullOrWhitespace(Expression<Func<string>> argument)
		{
			var value = argument.Compile()();
			if (value == null)
			{
				throw new ArgumentNullException(NameOf(argument));
			}

			if (string.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentException("Value cannot be empty or whitespace.", NameOf(argument));
			}
		}

		internal static void ArgumentNotDefault<T>(Expression<Func<T>> argument)
		{
			// For reference types the default is null, so null fails here too; for an int, 0
			// fails.
			if (EqualityComparer<T>.Default.Equals(argument.Compile()(), default(T)))
			{
				throw new ArgumentException("Value cannot be the default of its type.", NameOf(argument));
			}
		}

		static string NameOf<T>(Expression<Func<T>> argument)
		{
			return ((MemberExpression)argument.Body).Member.Name;
		}
	}
}
