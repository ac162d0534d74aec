using System;

namespace Nordafen.Common.GUI
{
    /// <summary>
    /// A TextQuestionBox started with a text, an optional length limit (negative: none) and a
    /// TextValidationDelegate whose hint is shown when it refuses the text.
    /// </summary>
    public class TextMessageBox : TextQuestionBox
    {
        public string Result { get { return Value; } }

        public TextMessageBox(string title, string description, string text, int maxLength, TextValidationDelegate validation) :
            base(title, description, box =>
            {
                string hint;
                if (validation != null && !validation(box.Text, out hint))
                    throw new Exception(hint);
            })
        {
            Value = text;
            if (maxLength >= 0)
                MaxLength = maxLength;
        }
    }
}
