/*
 * Wraps a reflected field or property behind one interface, so the rest of the serializer reads
 * names, types, positions, attributes and values without caring which it is. The constructor picks
 * a field or property strategy once, and every member then forwards to it. GetValue and SetValue
 * check the instance against the declaring type and SetValue the value's exact type before the
 * reflection call. Position throws TypeException when the member lacks the field attribute.
 */
using System;
using System.Reflection;

namespace TorvoRix
{
    internal class SelreroMemberInfo
    {
        public SelreroMemberInfo(MemberInfo memberInfo)
        {
            IMemberInfoStrategy strategy;

            // Only fields and properties are supported; any other member, such as a method found
            // by name, throws ArgumentException.
            switch (memberInfo)
            {
                case FieldInfo fieldInfo:
                    strategy = new FieldInfoStrategy(fieldInfo);
                    break;

                case PropertyInfo propertyInfo:
                    strategy = new PropertyInfoStrategy(propertyInfo);
                    break;

                default:
                    throw new ArgumentException("Member is not a field or a property!",
                        nameof(memberInfo));
            }

            MemberInfoStrategy = strategy;
        }

        public string Name => MemberInfoStrategy.Name;
        public Type Type => MemberInfoStrategy.Type;
        public Type DeclaringType => MemberInfoStrategy.DeclaringType;
        /// <summary>
        /// Reads the position attribute on every access rather than storing it; GetSelreroMembers
        /// sorts by this value.
        /// </summary>
        public int Position => MemberInfoStrategy.PositionValue;
        private IMemberInfoStrategy MemberInfoStrategy { get; }

        public bool IsDefined<T>(bool inherit = false) where T : Attribute
        {
            return MemberInfoStrategy.IsDefined<T>(inherit);
        }

        public T GetCustomAttribute<T>() where T : Attribute
        {
            return MemberInfoStrategy.GetCustomAttribute<T>();
        }

        public object GetValue(object instance)
        {
            // The instance may be of the declaring type or derived from it, so a member declared on
            // base class B is read from an instance of derived class D.
            if (!DeclaringType.IsInstanceOfType(instance))
                throw new ArgumentException(
                    $"Expected instance of type {DeclaringType}, but received {instance.GetType()}!",
                    nameof(instance));
            return MemberInfoStrategy.GetValue(instance);
        }

        public void SetValue(object instance, object value)
        {
            if (!DeclaringType.IsInstanceOfType(instance))
                throw new ArgumentException(
                    $"Expected instance of type {DeclaringType.Name}, but received {instance.GetType().Name}!",
                    nameof(instance));
            // The value must be of the member's exact type, so an int cannot be stored into a long
            // member and a derived object cannot be stored into a base-typed member. A null value
            // fails at GetType before any setter runs.
            if (value.GetType() != Type)
                throw new ArgumentException(
                    $"Expected value of type {Type.Name}, but received {value.GetType().Name}!", nameof(value));
            MemberInfoStrategy.SetValue(instance, value);
        }

        /// <summary>
        /// Returns null when the member's type is not an array, which ElementKindExtensions turns
        /// into a TypeException.
        /// </summary>
        public Type GetElementType()
        {
            return MemberInfoStrategy.Type.GetElementType();
        }

        /// <summary>
        /// Common surface of the two strategies; PositionValue throws TypeException instead of
        /// returning a default when the attribute is absent.
        /// </summary>
        private interface IMemberInfoStrategy
        {
            string Name { get; }
            Type Type { get; }
            Type DeclaringType { get; }
            int PositionValue { get; }

            bool IsDefined<T>(bool inherit) where T : Attribute;
            T GetCustomAttribute<T>() where T : Attribute;
            object GetValue(object instance);
            void SetValue(object instance, object value);
        }

        private class FieldInfoStrategy : IMemberInfoStrategy
        {
            public FieldInfoStrategy(FieldInfo fieldInfo)
            {
                FieldInfo = fieldInfo;
            }

            private FieldInfo FieldInfo { get; }
            public string Name => FieldInfo.Name;
            public Type Type => FieldInfo.FieldType;
            public Type DeclaringType => FieldInfo.DeclaringType;

            public int PositionValue
            {
                get
                {
                    // Guards the attribute read below, which would otherwise return null and fail
                    // on the Position access.
                    if (!FieldInfo.IsDefined(typeof(SelreroFieldAttribute)))
                        throw new TypeException($"Field {FieldInfo} is not marked as selrero-serializable!");

                    return FieldInfo.GetCustomAttribute<SelreroFieldAttribute>().Position;
                }
            }

            public bool IsDefined<T>(bool inherit) where T : Attribute
            {
                return FieldInfo.IsDefined(typeof(T), inherit);
            }

            public T GetCustomAttribute<T>() where T : Attribute
            {
                return FieldInfo.GetCustomAttribute<T>();
            }

            public object GetValue(object instance)
            {
                return FieldInfo.GetValue(instance);
            }

            public void SetValue(object instance, object value)
            {
                FieldInfo.SetValue(instance, value);
            }
        }

        /// <summary>
        /// Reads and writes go through the property's getter and setter, so a property without the
        /// needed accessor fails when it is read or written.
        /// </summary>
        private class PropertyInfoStrategy : IMemberInfoStrategy
        {
            public PropertyInfoStrategy(PropertyInfo propertyInfo)
            {
                PropertyInfo = propertyInfo;
            }

            private PropertyInfo PropertyInfo { get; }
            public string Name => PropertyInfo.Name;
            public Type Type => PropertyInfo.PropertyType;
            public Type DeclaringType => PropertyInfo.DeclaringType;

            public int PositionValue
            {
                get
                {
                    if (!PropertyInfo.IsDefined(typeof(SelreroFieldAttribute)))
                        throw new TypeException(
                            $"Property {PropertyInfo} is not marked as selrero-serializable!");

                    return PropertyInfo.GetCustomAttribute<SelreroFieldAttribute>().Position;
                }
            }

            public bool IsDefined<T>(bool inherit) where T : Attribute
            {
                return PropertyInfo.IsDefined(typeof(T), inherit);
            }

            public T GetCustomAttribute<T>() where T : Attribute
            {
                return PropertyInfo.GetCustomAttribute<T>();
            }

            public object GetValue(object instance)
            {
                return PropertyInfo.GetValue(instance);
            }

            public void SetValue(object instance, object value)
            {
                PropertyInfo.SetValue(instance, value);
            }
        }
    }
}
