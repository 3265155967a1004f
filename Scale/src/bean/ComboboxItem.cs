/*
 * Pairs display text with a value for list controls, which show ToString, so the item appears as
 * its Text.
 */
using System;

namespace Scale.bean
{
    public class ComboboxItem
    {

        private string text;

        private object val;

        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        public object Value
        {
            get {
                return val;
            }
            set {
                val = value;
            }
        }

        public override string ToString()
        {
            return Text;
        }

        //获取实际对象
        public String ToValue() {

            // Value must be set first: a null Value throws here, while ToString just returns a
            // null Text.
            return Value.ToString();
        }

    }
}
