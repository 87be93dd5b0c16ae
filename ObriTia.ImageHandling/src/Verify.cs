/*
 * Turns failed checks into exceptions. Assert throws the chosen exception type with the given
 * message, or a plain Exception if no type is chosen. AssertNotNull throws ArgumentNullException.
 */
using System;
using System.Reflection;

namespace ObriTia.ImageHandling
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
            Assert<Exception>(predicate, message);
        }
        
        public static void AssertNotNull(object parameter, string parameterName)
        {
            if (parameter == null)
                throw new ArgumentNullException(parameterName, $"Parameter {parameterName} should not be null.");
        }

        private static void Throw<TException>(string message)
            where TException : Exception
        {
            var type = typeof(TException);
            // Reflection needs TException to have a public constructor taking a single string;
            // without one, constructorInfo is null and the Invoke call fails.
            var constructorInfo = type.GetConstructor(new[] {typeof(string)});
            throw (TException)constructorInfo.Invoke(new object[] { message });
        }
    }
}
