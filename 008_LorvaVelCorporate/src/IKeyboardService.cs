/*
 * Declares two events, KeyboardIsShown and KeyboardIsHidden, for implementers to raise.
 */
using System;
namespace LorvaVel.Corporate
{
    public interface IKeyboardService
    {
        event EventHandler KeyboardIsShown;
        event EventHandler KeyboardIsHidden;
    }
}
