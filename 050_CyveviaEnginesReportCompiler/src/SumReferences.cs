/*
 * Accumulates named running sums from the text of report fields and keeps them on a stack of
 * levels; a level can be left with or without what was added on it. SumReferences holds one
 * SumData per reference name, and each SumData holds one SumDataItem per level. All of them are
 * pushed and popped together, so with balanced calls each has stackPos + 1 levels. Field text is
 * parsed with the separators set by UpdateDecimalFormatSymbols. ContentData separately collects
 * flags about what some content held, merged by OR.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Text;

namespace Cyvevia.Engines.ReportCompiler
{
    class ContentData
    {
        private bool fieldExist;
        private bool valueInAnyField;
        private bool textExist;
        private bool containsSumField;

        internal virtual bool FieldExist
        {
            get
            {
                return fieldExist;
            }

        }
        internal virtual bool ValueInAnyField
        {
            get
            {
                return valueInAnyField;
            }

        }
        internal virtual bool TextExist
        {
            get
            {
                return textExist;
            }

        }
        internal virtual bool ContainsSumField
        {
            get
            {
                return containsSumField;
            }

            set
            {
                this.containsSumField = value;
            }

        }
        public ContentData()
        {
            fieldExist = false;
            valueInAnyField = false;
            textExist = false;
            containsSumField = false;
        }

        internal virtual void FoundField()
        {
            fieldExist = true;
        }

        internal virtual void FoundFieldWithData()
        {
            valueInAnyField = true;
        }

        internal virtual void FoundText(System.String t)
        {
            // Only non-empty text sets the flag, and nothing clears it once it is set.
            textExist |= !t.Equals("");
        }

        /// <summary>
        /// Merges by OR, so a flag set in either object stays set.
        /// </summary>
        internal virtual void Concat(ContentData fromData)
        {
            fieldExist |= fromData.fieldExist;
            valueInAnyField |= fromData.valueInAnyField;
            textExist |= fromData.textExist;
            containsSumField |= fromData.containsSumField;
        }
    }

    class SumDataItem
    {
        /// <summary>
        /// value_Renamed is the sum since the last Clear(false), and totalValue keeps running until
        /// Clear(true). The nothing flags stay true until a value is added, which tells an empty
        /// sum apart from a sum of zero.
        /// </summary>
        public double value_Renamed = 0.0;
        public double totalValue = 0.0d;
        public bool nothingValue = true;
        public bool nothingTotalValue = true;

        public virtual void Assign(SumDataItem source)
        {
            value_Renamed = source.value_Renamed;
            totalValue = source.totalValue;
            nothingValue = source.nothingValue;
            nothingTotalValue = source.nothingTotalValue;
        }

        internal virtual void AddValue(double newValue)
        {
            value_Renamed += newValue;
            nothingValue = false;
            totalValue += newValue;
            nothingTotalValue = false;
        }

        /// <summary>
        /// Clear(false) resets only the current sum; Clear(true) resets the total as well.
        /// </summary>
        public virtual void Clear(bool totalSum)
        {
            value_Renamed = 0;
            nothingValue = true;

            if (totalSum)
            {
                totalValue = 0;
                nothingTotalValue = true;
            }
        }
    }

    class SumData
    {
        private String sumRef;
        /// <summary>
        /// One SumDataItem per stack level, the last one being the current level.
        /// </summary>
        private ArrayList values;

        /// <summary>
        /// Leaves values null; an object made this way serves only as a probe for IndexOf, which
        /// compares by reference name.
        /// </summary>
        public SumData(String SumRef)
        {
            sumRef = SumRef;
        }

        public SumData(String SumRef, double value_Renamed, int stackPos)
        {
            sumRef = SumRef;
            values = new ArrayList();
            // Creates stackPos + 1 levels so that a reference first seen at a nested level matches
            // the depth of the others; the value goes only into the top level. E.g. stackPos 2
            // gives three items with the value in the third.
            for (int i = 0; i <= stackPos; i++)
            {
                values.Add(new SumDataItem());
            }
            AddValue(value_Renamed);
        }

        public virtual void AddValue(double d)
        {
            Item.AddValue(d);
        }

        public virtual SumDataItem Item
        {
            get
            {
                return (SumDataItem)values[values.Count - 1];
            }

        }

        public virtual String SumRef
        {
            get
            {
                return sumRef;
            }

        }

        public virtual void Clear(bool totalSum)
        {
            Item.Clear(totalSum);
        }

        /// <summary>
        /// The new level starts as a copy of the current one, so the sums carry on from where they
        /// were.
        /// </summary>
        public virtual void Push()
        {
            SumDataItem sdi = new SumDataItem();
            sdi.Assign(Item);
            values.Add(sdi);
        }

        /// <summary>
        /// With restore, the top level is dropped and the level below comes back as it was. Without
        /// it, the top level's sums are copied down, keeping what was added while the level was
        /// pushed.
        /// </summary>
        public virtual void Pop(bool restore)
        {
            SumDataItem sdi = Item;
            values.RemoveAt(values.Count - 1);
            if (!restore)
                Item.Assign(sdi);
        }

        public override bool Equals(System.Object o)
        {
            // Equality is by reference name alone, which is what lets IndexOf find the entry for a
            // name.
            return ((SumData)o).SumRef.Equals(sumRef);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    class SumReferences
    {
        private ArrayList list;
        /// <summary>
        /// Current nesting depth, starting at 0; a new reference gets this many levels plus one.
        /// </summary>
        private int stackPos;
        /// <summary>
        /// Both separators are '\0' until UpdateDecimalFormatSymbols sets them.
        /// </summary>
        private Char thousendSeparator;
        private Char decimalSeparator;

        public SumReferences()
        {
            list = new ArrayList();
        }

        /// <summary>
        /// Collects the text of all descendants in document order; only XmlText nodes contribute
        /// characters.
        /// </summary>
        private void GetTextFromElement(XmlNode data, StringBuilder text)
        {
            if (data is XmlText)
            {
                text.Append(((XmlText)data).Data);
            }
            else
            {
                XmlNodeList children = data.ChildNodes;
                for (int i = 0; i < children.Count; i++)
                {
                    GetTextFromElement(children.Item(i), text);
                }
            }
        }

        public virtual void UpdateDecimalFormatSymbols(NumberFormatInfo dec)
        {
            // Only the first character of each separator is kept, and an empty separator throws.
            thousendSeparator = dec.NumberGroupSeparator[0];
            decimalSeparator = dec.NumberDecimalSeparator[0];
        }

        public virtual void AddRefValue(String sumRef, XmlElement data)
        {
            int index = list.IndexOf(new SumData(sumRef));
            StringBuilder fieldText = new StringBuilder();
            GetTextFromElement(data, fieldText);
            try
            {
                for (int i = fieldText.Length - 1; i >= 0; i--)
                {
                    // Thousands separators and spaces are removed before decimal separators become
                    // '.', so a '.' used for thousands is not mistaken for the new decimal point.
                    // E.g. with '.' for thousands and ',' for decimals, "1.234,5" becomes "1234,5"
                    // and then "1234.5".
                    if (fieldText[i] == thousendSeparator || fieldText[i] == ' ')
                    {
                        fieldText.Remove(i, 1);
                                                
                    }
                }
                for (int i = fieldText.Length - 1; i >= 0; i--)
                {
                    if (fieldText[i] == decimalSeparator)
                    {
                        fieldText[i] = '.';
                    }
                }

                string val = fieldText.ToString();
                if (val.Length > 0)
                {
                    double value;
                    // Text that does not parse, such as a word, is skipped and adds nothing; empty
                    // text is skipped too.
                    if (double.TryParse(
                        val,
                        System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                    {
                        if (index != -1)
                        {
                            ((SumData)list[index]).AddValue(value);
                        }
                        else
                        {
                            // The first value for a name creates its entry, already as deep as the
                            // current stack.
                            list.Add(new SumData(sumRef, value, stackPos));
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        public virtual SumDataItem GetRefValue(String sumRef)
        {
            int index = list.IndexOf(new SumData(sumRef));
            if (index != -1)
            {
                // Returns the current level's item, or null for a name that never received a value
                // that parsed.
                return ((SumData)list[index]).Item;
            }
            return null;
        }

        public virtual void Clear(bool totalSum)
        {
            // Clears only the current level of every reference, leaving lower levels untouched.
            System.Collections.IEnumerator it = list.GetEnumerator();
            while (it.MoveNext())
            {
                SumData sumReference = (SumData)it.Current;
                sumReference.Clear(totalSum);
            }
        }

        public virtual void Push()
        {
            // Every reference is pushed together, so all of them keep the same depth.
            stackPos++;
            System.Collections.IEnumerator it = list.GetEnumerator();
            while (it.MoveNext())
            {
                SumData sumReference = (SumData)it.Current;
                sumReference.Push();
            }
        }

        public virtual void Pop(bool restore)
        {
            // Every reference is popped together, mirroring Push.
            stackPos--;
            System.Collections.IEnumerator it = list.GetEnumerator();
            while (it.MoveNext())
            {
                SumData sumReference = (SumData)it.Current;
                sumReference.Pop(restore);
            }
        }
    }
}
