/*
 * Checks a type against every serialization rule before it is used and remembers each type that
 * passed, so later calls return at once. Validate holds one lock for the whole run. Nested
 * composite members are validated by calling Validate again on the same thread, which the
 * reentrant lock permits; a type that is met again while its own checks run nests itself and is
 * rejected. A nested type is recorded as soon as its own checks pass, even if the outer type later
 * fails, and every failed rule throws ConstraintException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoRix.Validation
{
    /// <summary>
    /// Provides methods for validating a type to be serializable in terms of selrero-context.
    /// </summary>
    internal static class TypeValidator
    {
        /// <summary>
        /// Holds all types that have successfully been validated by the validator.
        /// </summary>
        private static HashSet<Type> ValidatedTypes { get; } = new HashSet<Type>();

        /// <summary>
        /// Holds the types whose checks are running, so a type nested in itself is rejected.
        /// </summary>
        private static HashSet<Type> TypesInValidation { get; } = new HashSet<Type>();

        /// <summary>
        /// Guarantees serial access to the validated and in-validation type hash sets.
        /// </summary>
        private static object ValidatedTypeLock { get; } = new object();

        /// <summary>
        /// Checks given type in terms of Selrero constraints.
        /// </summary>
        /// <param name="target">type to verify for Selrero constraints</param>
        internal static void Validate(Type target)
        {
            if (target == null) throw new NullReferenceException("Type to validate must not be null!");

            lock (ValidatedTypeLock)
            {
                if (ValidatedTypes.Contains(target))
                    return;

                // A type met again while its own checks run contains itself, directly or through
                // nested types, and could never end.
                if (!TypesInValidation.Add(target))
                    throw new ConstraintException($"Type {target.Name} contains itself!");

                // If any check throws, the type is not added, so the next call runs every check
                // again.
                try
                {
                    RunAllChecks(target);
                }
                finally
                {
                    TypesInValidation.Remove(target);
                }

                ValidatedTypes.Add(target);
            }
        }

        /// <summary>
        /// Runs all verification checks from the given type in terms of selrero constraints.
        /// </summary>
        /// <param name="target">to perform verification on</param>
        private static void RunAllChecks(Type target)
        {
            // Order matters: the length definition check runs before the specific length checks
            // and before CheckNestedComplexTypes. Otherwise its GetMemberKind call would throw
            // TypeException for a string without any length attribute.
            CheckSelreroSerializableAttribute(target);
            CheckSelreroFieldAvailability(target);
            CheckSelreroFieldTypes(target);
            CheckSelreroFieldPositions(target);
            CheckLengthDefinitions(target);
            CheckFixedLengths(target);
            CheckVariableLengths(target);
            CheckReferenceLengths(target);
            CheckDefaultConstructorAvailability(target);
            CheckNestedComplexTypes(target);
        }

        private static void CheckSelreroSerializableAttribute(Type target)
        {
            // Simple and enum types also pass, since those are valid top-level types; a string or
            // array type fails here.
            if (!target.IsSimpleType() && !target.IsEnumType() && !target.IsCompositeType())
                throw new ConstraintException($"{target.Name} is not a Selrero-serializable type!");
        }

        private static void CheckSelreroFieldAvailability(Type type)
        {
            if (!type.IsCompositeType()) return;

            // A marked type must have at least one field or property found by GetSelreroMembers.
            if (!type.GetSelreroMembers().Any())
                throw new ConstraintException($"Composite type {type.Name} does not have any Selrero-serializable members!");
        }

        private static void CheckSelreroFieldTypes(Type type)
        {
            var members = type.GetSelreroMembers();
            foreach (var member in members)
            {
                // Exactly one category must match; zero means an unsupported type such as char,
                // decimal or a list.
                if (new[] {
                    member.Type.IsSimpleType(),
                    member.Type.IsStringType(),
                    member.Type.IsArrayType(),
                    member.Type.IsEnumType(),
                    member.Type.IsCompositeType()
                }.Count(b => b) != 1)
                    throw new ConstraintException($"Member {member.Name} is of an illegal type!");

                if (!member.Type.IsArrayType()) continue;
                var elementType = member.GetElementType();
                // Array elements may not be strings or arrays, so string[] and int[][] are
                // rejected here.
                if (new[] {
                    elementType.IsSimpleType(),
                    elementType.IsEnumType(),
                    elementType.IsCompositeType()
                }.Count(b => b) != 1)
                    throw new ConstraintException($"Member {member.Name} has illegal element type!");
            }
        }

        private static void CheckSelreroFieldPositions(Type type)
        {
            var members = type.GetSelreroMembers().ToArray();
            // Members come sorted by position, so each must sit at the index equal to its
            // position. 0, 1, 2 passes; 0, 2 fails at index 1 with position 2; and 0, 0 fails at
            // index 1 with position 0.
            for (var i = 0; i < members.Length; ++i)
            {
                var declaredPosition = members[i].GetCustomAttribute<SelreroFieldAttribute>().Position;
                if (i == declaredPosition) continue;
                throw new ConstraintException($"Member {members[i].Name} is in an invalid position!");
            }
        }

        private static void CheckFixedLengths(Type type)
        {
            foreach (var member in type.GetSelreroMembers().Where(m => m.IsDefined<FixedLengthAttribute>(false)))
            {
                if (!ValidationConstants.IsFixedLengthAllowed(member))
                    throw new ConstraintException($"Member {member.Name} was illegally assigned a fixed length!");

                // Only positive lengths pass, so FixedLength(0) throws even on an otherwise valid
                // string member.
                if (member.GetCustomAttribute<FixedLengthAttribute>().FixedLength <= 0)
                    throw new ConstraintException($"Member {member.Name} was assigned an illegal fixed length!");
            }
        }

        private static void CheckVariableLengths(Type type)
        {
            foreach (var member in type.GetSelreroMembers().Where(m => m.IsDefined<VariableLengthAttribute>(false)))
            {
                if (!ValidationConstants.IsVariableLengthAllowed(member))
                    throw new ConstraintException($"Member {member.Name} was illegally assigned a variable length!");

                if (member.GetCustomAttribute<VariableLengthAttribute>().MaximumLength <= 0)
                    throw new ConstraintException($"Member {member.Name} was assigned an illegal variable length!");
            }
        }

        private static void CheckReferenceLengths(Type type)
        {
            foreach (var member in type.GetSelreroMembers().Where(m => m.IsDefined<ReferenceLengthAttribute>(false)))
            {
                if (!ValidationConstants.IsReferenceLengthAllowed(member))
                    throw new ConstraintException($"Member {member.Name} was illegally assigned a reference length!");

                var attribute = member.GetCustomAttribute<ReferenceLengthAttribute>();
                // GetMember searches public members by name and may return several, such as
                // overloads; only the first is used.
                var memberInfo = type.GetMember(attribute.SourceName).FirstOrDefault();

                if (memberInfo == null)
                    throw new ConstraintException($"Member {member.Name} has nonexistent reference length source!");

                var referenceLengthSource = new SelreroMemberInfo(memberInfo);

                if (!ValidationConstants.IsValidReferenceLengthSourceMember(referenceLengthSource))
                    throw new ConstraintException(
                        $"Member {referenceLengthSource.Name} is illegal reference length source for {member.Name}");

                // IsDefined is tested first because reading Position on a member without the field
                // attribute throws TypeException. A source that is not itself serialized is
                // accepted without an order check.
                if (referenceLengthSource.IsDefined<SelreroFieldAttribute>(false)
                    && referenceLengthSource.Position > member.Position)
                    throw new ConstraintException(
                        $"Member {member.Name} has serializable reference length source {referenceLengthSource.Position} that occurs after it!");
            }
        }

        private static void CheckLengthDefinitions(Type type)
        {
            foreach (var member in type.GetSelreroMembers().Where(ValidationConstants.IsLengthRequired))
            {
                // Counts the length attributes on a string or array member. Exactly one is
                // required, so a string with both a fixed and a variable length fails here, before
                // the kind-specific checks run.
                var countDefinedLengths = new[] {
                    member.IsDefined<FixedLengthAttribute>(false),
                    member.IsDefined<VariableLengthAttribute>(false),
                    member.IsDefined<ReferenceLengthAttribute>(false)
                }.Count(b => b);

                switch (countDefinedLengths)
                {
                    case 0:
                        throw new ConstraintException(
                            $"Member {member.Name} needs a to be assigned length, but has none!");
                    case 1:
                        break;
                    default:
                        throw new ConstraintException($"Member {member.Name} has multiple lengths assigned!");
                }
            }
        }

        private static void CheckDefaultConstructorAvailability(Type type)
        {
            // Structs always pass. A class needs a public parameterless constructor, so one with
            // only a private constructor or only constructors taking arguments fails.
            if (type.IsCompositeType() && !ValidationConstants.HasDefaultConstructor(type))
                throw new ConstraintException(
                    $"Type {type.Name} has no publicly accessible parameterless constructor!");
        }

        private static void CheckNestedComplexTypes(Type type)
        {
            // Recurses into each composite-typed member, which validates and caches that type in
            // turn under the same lock, or rejects it when it is still being validated.
            foreach (var member in type.GetSelreroMembers().Where(m => m.GetMemberKind() == MemberKind.CompositeType))
            {
                Validate(member.Type);
            }
        }
    }
}
