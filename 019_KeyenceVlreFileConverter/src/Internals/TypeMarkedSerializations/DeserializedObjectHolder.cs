/*
 * Collects each deserialized object that implements IDisposable, so that a cancelled read can
 * dispose all of them at once. TypeMarkedSerializer fills it through the surrogate and empties it
 * only on cancellation.
 */
using System;
using System.Collections.Generic;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// Deserialize時にDisposeが必要となるオブジェクトを保持する
/// </summary>
internal class DeserializedObjectHolder : IDeserializedObjectHolder
{
    private readonly List<IDisposable> _disposables = new List<IDisposable>();

    public void AddObject(object obj)
    {
        if (obj is IDisposable disposable)
        {
            _disposables.Add(disposable);
        }
    }

    public void DisposeDeserializedObject()
    {
        foreach (var disposable in _disposables)
        {
            // The empty using block disposes each held object. Clear then drops them all, so a
            // second call disposes nothing.
            using (disposable)
            {
            }
        }

        _disposables.Clear();
    }
}
