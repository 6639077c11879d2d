/*
 * Defines an internal exception type with no members of its own. Each constructor passes its
 * arguments unchanged to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations {
    [Serializable]
    class DeserializerNotFoundException : Exception {
        public DeserializerNotFoundException() {
        }

        public DeserializerNotFoundException(string message) : base(message) {
        }

        public DeserializerNotFoundException(string message, Exception inner) : base(message, inner) {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo data, so the [Serializable] type can be
        /// restored by runtime serialization.
        /// </summary>
        protected DeserializerNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
