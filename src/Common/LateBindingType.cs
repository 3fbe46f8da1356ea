/*
 * Holds a type either as a Type or as a name resolved on first use, and creates instances of it
 * with stored constructor arguments. Implicit conversions let a string or Type stand in for a
 * LateBindingType, and a LateBindingType stand in for a Type.
 */
using System;

namespace Minerex.Financial.Framework.Common
{
    public class LateBindingType
    {
        private string _typeName;
        private Type _type;
        private object[] _ctorArgs;
        private bool _throwOnError = true;

        public LateBindingType(string typeName){
            _typeName = typeName;
        }

        public LateBindingType(string typeName, bool throwOnError) : this(typeName){
            _throwOnError = throwOnError;
        }

        public LateBindingType(string typeName, object[] ctorArgs, bool throwOnError) : this(typeName, throwOnError){
            _ctorArgs = ctorArgs;
        }

        public LateBindingType(Type type){
            _type = type;
        }

        public LateBindingType(Type type, object[] ctorArgs) : this(type){
            _ctorArgs = ctorArgs;
        }

        public LateBindingType(Type type, string typeName) : this(type){
            _typeName = typeName;
        }

        /// <summary>
        /// The resolved type is cached, but if Type.GetType returns null because _throwOnError is
        /// false, the next access tries again.
        /// </summary>
        public Type Type{
            get{
                if (_type == null && !string.IsNullOrEmpty(_typeName)){
                    _type = Type.GetType(_typeName, _throwOnError);
                }
                return _type;
            }
        }

        public object Instantiate(){
            // With no stored arguments _ctorArgs is null, so the parameterless constructor is
            // used.
            return Activator.CreateInstance(Type, _ctorArgs);
        }

        public static implicit operator Type(LateBindingType rhs){
            return (rhs == null) ? null : rhs.Type;
        }

        public static implicit operator LateBindingType(string typeName){
            return new LateBindingType(typeName);
        }

        public static implicit operator LateBindingType(Type type){
            return new LateBindingType(type);
        }

        /// <summary>
        /// Returns null for instances built from a Type alone.
        /// </summary>
        public override string ToString(){
            return _typeName;
        }
    }
}
