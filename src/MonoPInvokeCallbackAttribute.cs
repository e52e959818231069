/*
 * An attribute that marks methods and discards its Type argument, so it carries no data.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
