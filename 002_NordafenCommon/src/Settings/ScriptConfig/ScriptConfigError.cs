/*
 * Error codes for running a config script, backed by long, the same type as IError's Type and
 * Code.
 */
namespace Nordafen.Common.Settings.ScriptConfig
{
    public enum ScriptConfigError : long
    {
        RunScriptFailed = 0,
        OpenStreamFailed,
        ReadStreamFailed,
        ParseLineFailed,
        ParseLineSyntaxError,
        RunLineException,
        RunLineSyntaxError,
        RunLineFailed
    }
}
