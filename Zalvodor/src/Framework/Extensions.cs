/*
 * Reflection and sequence helpers: reading attributes of a given type off a member, running an
 * action over every item of a sequence, and getting the member named in a lambda such as x =>
 * x.Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;

namespace Zalvodor.Framework
{
    public static class Extensions
    {
        public static IEnumerable<T> GetAttributes<T>(this MemberInfo member, bool inherit)
        {
            var attributes = Attribute.GetCustomAttributes(member, inherit);
            return attributes.OfType<T>();
        }

        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var current in enumerable)
            {
                action(current);
            }
        }

        public static MemberInfo GetMemberInfo(this Expression expression)
        {
            var lambda = (LambdaExpression)expression;

            MemberExpression memberExpression;

            // A value-type member in a lambda returning object arrives wrapped in a Convert
            // UnaryExpression, which is unwrapped first; any non-lambda expression or non-member
            // body throws InvalidCastException.
            if (lambda.Body is UnaryExpression)
            {
                var unaryExpression = (UnaryExpression)lambda.Body;
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (MemberExpression)lambda.Body;
            }

            return memberExpression.Member;
        }
    }
}
