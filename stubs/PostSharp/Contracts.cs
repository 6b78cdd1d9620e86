// Compile-only stand-in for PostSharp: PostSharp.Patterns.Contracts. Without a weaver the
// contract is not enforced.
using System;

namespace PostSharp.Patterns.Contracts
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue)]
    public sealed class RequiredAttribute : Attribute
    {
    }
}
