/*
 * Marker attribute with no members, allowed on classes and methods.
 */
using System;

namespace LORDELIX.AspNetCore.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class HiddenApiAttribute : Attribute
    {
    }
}
