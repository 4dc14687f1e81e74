/*
 * Gives each ScriptableObject asset a Guid that persists through its serializedGuid bytes, and
 * rebuilds the Guid property from them every time the object is enabled.
 */
using System;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// GUIDを自己管理できるScriptableObjectです.
    /// </summary>
    public abstract class ScriptableGuidObject : ScriptableObject, IGuidObject
    {
        /// <summary> シリアライズされたGUID </summary>
        public byte[] serializedGuid;

        /// <summary>
        /// ScriptableObjectが有効になった場合にコールされます.
        /// </summary>
        protected virtual void OnEnable()
        {
            if (ArrayCondition.IsNullOrEmpty(serializedGuid))
            {
                Guid = Guid.NewGuid();
                serializedGuid = Guid.ToByteArray();
            }
            else
            {
                // The Guid(byte[]) constructor requires exactly 16 bytes, which ToByteArray above
                // produces.
                Guid = new Guid(serializedGuid);
            }
        }

        /// <summary> GUID </summary>
        public Guid Guid { get; private set; }
    }
}
