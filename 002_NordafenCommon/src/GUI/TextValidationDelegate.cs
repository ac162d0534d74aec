/*
 * Validation callbacks: a text check that returns pass or fail plus a hint, and a per-control
 * validator.
 */
namespace Nordafen.Common.GUI {
    public delegate bool TextValidationDelegate(string s, out string hint);
    public delegate void ValidationDelegate<TControl>(TControl control);
}
