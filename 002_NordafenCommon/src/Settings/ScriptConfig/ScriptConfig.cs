/*
 * Runs line-based configuration scripts. RunScript pushes a ScriptConfigState frame for the named
 * source onto a ScriptConfigStack, then reads the stream and hands each line to ParseLine, which
 * splits it into words and calls the subclass's RunLine. RunSubScript starts another script on the
 * same stack, so nested frames keep their own name, line count and data. Failures become
 * BasicError values passed to OnError. Both RunLine and OnError return whether to go on, and false
 * stops the current script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Settings.ScriptConfig {

    public sealed class ScriptConfigState {
        public readonly string Name;
        /// <summary>
        /// Line becomes 1 when the stream opens and advances once per line read, so while RunLine
        /// handles the third line it holds 3.
        /// </summary>
        public long Line { get; private set; }
        public object Data { get; internal set; }

        internal void Increment() { Line++; }

        public ScriptConfigState(string name) {
            Name = name;
            Line = 0;
            Data = null;
        }
    }

    public sealed class ScriptConfigStack {
        /// <summary>
        /// Holds the frames in nesting order; top caches the last one.
        /// </summary>
        private List<ScriptConfigState> stack;
        private ScriptConfigState top;

        public int StackSize { get => stack.Count; }
        public ScriptConfigState Top { get => top; }

        public ScriptConfigState GetFrame(int position) => stack[position];
        public object Data { get; internal set; }

        internal void Enter(ScriptConfigState state) => stack.Add(top = state);

        /// <summary>
        /// Pops the newest frame and makes the previous one Top, or null when none is left. Every
        /// call needs a matching Enter first.
        /// </summary>
        internal void Exit() {
            stack.RemoveAt(stack.Count - 1);
            top = (stack.Count == 0) ? null : stack[stack.Count - 1];
        }

        public ScriptConfigStack() {
            stack = new List<ScriptConfigState>();
            top = null;
        }
    }

    public abstract class ScriptConfigParser {

        protected abstract bool RunLine(ScriptConfigStack state, string[] parts);
        protected abstract bool OnError(ScriptConfigStack state, IError error);

        /// <summary>
        /// Stores data on the current frame only, so a nested script has its own Data.
        /// </summary>
        protected void SetData(ScriptConfigStack state, object data) => state.Top.Data = data;

        /// <summary>
        /// The stack must already hold a frame, as RunScript provides, because Top is used for
        /// comments and line counting.
        /// </summary>
        public bool ParseLine(ScriptConfigStack state, string line) {
            var parts = new List<string>();
            var word = new System.Text.StringBuilder();

            // Simple state machine 
            var inToken = false;
            // quote is 0 outside quotes, 1 inside, and 2 just after a closing quote, where a
            // second '"' adds a literal quote and goes back inside. Example: say "a ""b"" c"
            // yields the words say and a "b" c.
            var quote = 0;
            foreach (var ch in line) {
                if (inToken) {
                    if (ch == '"') {
                        if (quote == 2) {
                            word.Append(ch);
                            quote = 1;
                        }
                        else {
                            quote++;
                        }
                    }
                    else if (Char.IsWhiteSpace(ch)) {
                        // Whitespace ends the word only outside quotes (state 0 or 2); inside
                        // quotes it is kept.
                        if((quote & 1) == 0) {
                            parts.Add(word.ToString());
                            word.Clear();
                            inToken = false;
                            quote = 0;
                        }
                        else {
                            word.Append(ch);
                        }
                    }
                    else {
                        word.Append(ch);
                        // A plain character turns a just-closed quote (2) back into 0, so quotes
                        // can join text inside a word: ab"c d" gives abc d.
                        quote &= 1;
                    }
                }
                else if(!Char.IsWhiteSpace(ch)) {
                    // Only a '#' as the first non-blank character makes the line a comment, and
                    // the line still counts. A '#' later in the line is ordinary text.
                    if (parts.Count == 0 && ch == '#') {
                        state.Top.Increment();
                        return true; // Comment
                    }
                    
                    if(ch == '"')
                        quote = 1;
                    else
                        word.Append(ch);

                    inToken = true;        
                }
            }

            // Quotes are significant - '"' at the beginning includes a leading space,
            // '"' at the end contains a trailing space, not even parsed as a token
            var exitRun = false;
            // An odd quote state means a quote was left open, so RunLine is skipped and a syntax
            // error goes to OnError. A blank line reaches RunLine as an empty array, and "" alone
            // gives one empty word.
            if((quote & 1) == 0) { 
                if(inToken) 
                    parts.Add(word.ToString());
                
                try {
                    exitRun = RunLine(state, parts.ToArray());
                }
                catch (Exception ex) {
                    exitRun = OnError(state, new BasicError((long)ScriptConfigError.RunLineException, 0, 
                        "RunLine threw an unhandled exception", nameof(ScriptConfigParser) + "." + nameof(ParseLine),
                        new BasicError(ex), ex));
                }
            }
            else
                exitRun = OnError(state, new BasicError((long)ScriptConfigError.ParseLineSyntaxError, 0, 
                    "Missing end quote on argument", nameof(ScriptConfigParser) + "." + nameof(ParseLine),
                    null, null));
            
            // Every parsed line advances the counter, including lines that failed.
            state.Top.Increment();
            return exitRun;
        }


        /// <summary>
        /// Taking a factory lets the stream open inside the try, so an open failure is reported
        /// through OnError instead of being thrown. Results combine with &amp;=, so once OnError
        /// returns false the method returns false.
        /// </summary>
        public bool RunScript(ScriptConfigStack state, Func<StreamReader> streamSource, string name) {
            var result = true;

            try {
                state.Enter(new ScriptConfigState(name));

                try {
                    using (var stream = streamSource()) {
                        state.Top.Increment(); // Start stream

                        string line = null;
                        try {
                            while ((line = stream.ReadLine()) != null) {
                                try {
                                    if (!(result = ParseLine(state, line)))
                                        break;
                                }
                                catch (Exception ex) {
                                    // When ParseLine throws, the error is reported, and the loop
                                    // goes on only if OnError returns true.
                                    if (!(result &= OnError(state, new BasicError((long)ScriptConfigError.ParseLineFailed, 0, 
                                            "Failed to parse line", nameof(ScriptConfigParser) + "." + nameof(RunScript),
                                            new BasicError(ex), ex))))
                                        break;
                                }
                            }
                        }
                        catch (Exception ex) {
                            // A read failure ends this script's loop whatever OnError returns.
                            result &= OnError(state, new BasicError((long)ScriptConfigError.ReadStreamFailed, 0, 
                                "Failed to read line", nameof(ScriptConfigParser) + "." + nameof(RunScript),
                                new BasicError(ex), ex));
                        }
                    }
                }
                catch (Exception ex) {
                    result &= OnError(state, new BasicError((long)ScriptConfigError.OpenStreamFailed, 0,
                        "Failed to open stream", nameof(ScriptConfigParser) + "." + nameof(RunScript),
                        new BasicError(ex), ex));
                }
                finally {
                    // The frame is popped even after a failure, so the caller's frame is Top
                    // again.
                    state.Exit();
                }
            }
            catch (Exception ex) {
                // Exceptions thrown from the handlers above, including by OnError itself, arrive
                // here after the frame was popped. Top is then the caller's frame or null.
                result &= OnError(state, new BasicError((long)ScriptConfigError.OpenStreamFailed, 0,
                    "Failed to open stream", nameof(ScriptConfigParser) + "." + nameof(RunScript),
                    new BasicError(ex), ex));
            }

            return result;
        }

        /// <summary>
        /// Starts from an empty stack, so this script is the outermost frame.
        /// </summary>
        public bool RunScript(Func<StreamReader> streamSource, string name) => RunScript(new ScriptConfigStack(), streamSource, name);

        /// <summary>
        /// Runs a nested script on an existing stack, so its frame sits above the caller's.
        /// Anything that still escapes RunScript is reported as RunScriptFailed.
        /// </summary>
        public bool RunSubScript(ScriptConfigStack state, Func<StreamReader> streamSource, string name) {
            try {
                return RunScript(state, streamSource, name);
            }
            catch (Exception ex) {
                return OnError(state, new BasicError((long)ScriptConfigError.RunScriptFailed, 0,
                    "Failed to run script", nameof(ScriptConfigParser) + "." + nameof(RunSubScript),
                    new BasicError(ex), ex));
            }
        }
    }
}
