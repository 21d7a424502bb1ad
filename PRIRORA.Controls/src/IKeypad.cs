/*
 * Declares the contracts for keypads shown in a modal window. The base contract only shows the
 * window and returns a DialogResult. The list variant returns one item picked from an enum, a list
 * or a dictionary. The password variant takes two passwords and returns an AccountType.
 */
using System;
using System.Collections.Generic;

namespace PRIRORA.Controls
{
    /// <summary>
    /// A keypad shown in its own modal window.
    /// </summary>
    public interface IKeypad
    {
        System.Windows.Forms.DialogResult ShowDialog();
    }

    public interface IKeypadList : IKeypad
    {
        /// <summary>
        /// The struct, IComparable, IConvertible and IFormattable constraints are the closest this
        /// signature gets to requiring an enum, and T is inferred from the value passed in.
        /// </summary>
        T ShowDialog<T>(T enumeration) where T : struct, IComparable, IConvertible, IFormattable;
        T ShowDialog<T>(T enumeration, T selectedItem) where T : struct, IComparable, IConvertible, IFormattable;

        T ShowDialog<T>(List<T> list);
        T ShowDialog<T>(List<T> list, T selectectedItem);
        T ShowDialog<T>(List<T> list, string displayMember, string valueMember);
        T ShowDialog<T>(List<T> list, T selectectedItem, string displayMember, string valueMember);

        T GetAnswer<T>();

        /// <summary>
        /// Dictionary picks return the whole key-value pair.
        /// </summary>
        KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(Dictionary<TKey, TValue> dict);
        KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(Dictionary<TKey, TValue> dict, KeyValuePair<TKey, TValue> selectectedItem);
        KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(Dictionary<TKey, TValue> dict, string displayMember, string valueMember);
        KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(Dictionary<TKey, TValue> dict, KeyValuePair<TKey, TValue> selectectedItem, string displayMember, string valueMember);
        KeyValuePair<TKey, TValue> GetAnswer<TKey, TValue>();
    }

    public interface IKeypadPassword : IKeypad
    {
        AccountType ShowDialog(Password userPassword, Password engineerPassword);
        AccountType GetAnswer(Password userPassword, Password engineerPassword);
        string ShowDial();
    }

}
