/*
 * Marks a serialized field with a set of element names and a flag that chooses prefix matching or
 * exact matching. The attribute itself only stores these two values.
 */
using UnityEngine;

namespace Wellano
{
    public class ElementNameAttribute : PropertyAttribute
    {
        public string[] elementNames;
        public bool useAsPrefix;

        /// <summary>
        /// 生成します.
        /// </summary>
        /// <param name="useAsPrefix">trueで与えられた文字列の先方一致、falseで完全一致を用います。 </param>
        /// <param name="elementNames">移し替えたい文字列（何個でも可）</param>
        public ElementNameAttribute(bool useAsPrefix, params string[] elementNames)
        {
            this.elementNames = elementNames;
            this.useAsPrefix= useAsPrefix;
        }
    }
}
