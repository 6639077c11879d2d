/*
 * Declares a second internal exception type with the same four constructors and no added state, so
 * its message and inner exception come only from the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations {
    [Serializable]
    class TypeMarkedSerializationException : Exception {
        public TypeMarkedSerializationException() {
        }

        public TypeMarkedSerializationException(string message) : base(message) {
        }

        public TypeMarkedSerializationException(string message, Exception inner) : base(message, inner) {
        }

        /// <summary>
        /// The protected serialization constructor pairs with [Serializable] to let a serialized
        /// instance be reconstructed.
        /// </summary>
        protected TypeMarkedSerializationException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
