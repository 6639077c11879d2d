namespace Zenlelio.Colin3D.Api
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Supplies the service known types of IColin3D: every concrete request, response, callback
    /// data and fault type of this assembly.
    /// </summary>
    public static class KnownTypeRegistry
    {
        private static readonly Type[] BaseTypes = { typeof(Request), typeof(Response), typeof(CallbackData), typeof(Fault) };

        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            return typeof(KnownTypeRegistry).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && BaseTypes.Any(b => b.IsAssignableFrom(t)));
        }
    }
}
