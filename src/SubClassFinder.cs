/*
 * Uses reflection to list every non-abstract subclass of a type, searching only the assembly that
 * declares that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class SubClassFinder
{
    public static List<Type> GetSubclassesOf(Type baseType)
    {
        var assembly = Assembly.GetAssembly(baseType);
        var subclasses = assembly.GetTypes()
                                 .Where(type => type.IsSubclassOf(baseType) && !type.IsAbstract)
                                 .ToList();
        return subclasses;
    }
}
