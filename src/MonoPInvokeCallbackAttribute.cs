using System;

/// <summary>
/// Allows native-to-managed callback functions to be statically linked with the IL2CPP runtime,
/// required for platforms with a static managed code link step.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute {
    /// <summary>
    /// The type argument is not stored; IL2CPP only needs the attribute on the callback method.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type) {
    }
}
