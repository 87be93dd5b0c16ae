/*
 * Holds guard helpers that throw when a condition fails. The generic Assert lets the caller choose
 * the exception type and creates it by reflection with the message.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation
{
    public static class Verify
    {
        public static void Assert<TException>(bool predicate, string message)
            where TException : Exception
        {
            if (!predicate)
                Throw<TException>(message);
        }

        public static void Assert(bool predicate, string message)
        {
            // Without a type argument, a failed assertion throws a plain Exception.
            Assert<Exception>(predicate, message);
        }

        public static void AssertNotNullOrWhiteSpace(string value, string parameterName)
        {
            // A null value raises ArgumentNullException and an empty or whitespace value raises
            // ArgumentException; both carry the parameter name.
            if (value == null)
                throw new ArgumentNullException(parameterName, $"Parameter {parameterName} should not be null.");
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException($"Parameter {parameterName} should not be empty or white space.", parameterName);
        }

        private static void Throw<TException>(string message)
            where TException : Exception
        {
            var type = typeof(TException);
            // TException needs a public constructor taking a single string.
            var constructorInfo = type.GetConstructor(new[] {typeof(string)})!;
            var instance = (TException)constructorInfo.Invoke(new object[] { message });
            throw instance;
        }
    }
}
