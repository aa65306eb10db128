/*
 * Lookup contract for configured constants: values by key, named lists untyped or typed, and one
 * list entry by position.
 */
using System.Collections;
using System.Collections.Generic;

namespace Com.DraraRia.Platform.Constant
{
    public interface IConstants
    {
        string GetValue(string key);
        ArrayList GetList(string listName);
        string GetValueAtPosition(string listName, int positionNo);
        IList<T> GetList<T>(string listName);
        IList<T> GetEnumerationList<T>(string listName);
    }
}
