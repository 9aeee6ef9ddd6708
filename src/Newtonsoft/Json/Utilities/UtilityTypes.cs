/*
 * Delegates for parameterless creation and for calling a method on a target with arguments, plus
 * interfaces that expose the collection, dictionary or list wrapped behind an IList or
 * IDictionary.
 */
using System.Collections;

namespace Newtonsoft.Json.Utilities
{
    internal delegate T Creator<T>();

    public delegate object D1();

    internal interface IWrappedCollection : IList
    {
        object UnderlyingCollection { get; }
    }

    internal interface IWrappedDictionary : IDictionary
    {
        object UnderlyingDictionary { get; }
    }

    internal interface IWrappedList : IList
    {
        object UnderlyingList { get; }
    }

    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
