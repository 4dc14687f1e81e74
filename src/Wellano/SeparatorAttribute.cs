using UnityEngine;

namespace Wellano
{
    public class SeparatorAttribute : PropertyAttribute
    {
        public readonly string title;

        public SeparatorAttribute(string title)
        {
            this.title = title;

            // This allows the attribute to be stacked with other, without it will look messy
            order = -1;
        }
    }
}
