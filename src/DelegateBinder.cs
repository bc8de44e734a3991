/*
 * Fills the non-public static fields of a type with delegates to one target method, where both the
 * type and the method are resolved by metadata token in the executing assembly's first module.
 * Static targets are bound directly. Instance targets get a DynamicMethod that takes the instance
 * as its first argument, forwards every parameter and calls the target. Each field is handled on
 * its own, and any exception is swallowed, so a field whose delegate cannot be built is left
 * unchanged.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace App
{
    internal sealed class DelegateBinder
    {
        /// <summary>
        /// Resolved once in the static constructor, so every call resolves tokens against the same
        /// module.
        /// </summary>
        private static readonly ModuleHandle module;

        static DelegateBinder()
        {
            module = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
        }

        public DelegateBinder()
        {
        }

        public static void BindDelegates(Int32 typeToken, Int32 methodToken, Int32 ownerTypeToken)
        {
            MethodInfo methodInfo;
            var typeHandle = module.ResolveTypeHandle(typeToken);
            Type type = Type.GetTypeFromHandle(typeHandle);
            
            // 0xFFFFFF means there is no owner type. Otherwise the method handle is resolved in
            // the context of the owner type, which GetMethodFromHandle needs for methods declared
            // on generic types.
            if (ownerTypeToken == 0xFFFFFF)
            {
                var methodHandle = module.ResolveMethodHandle(methodToken);
                methodInfo = (MethodInfo)MethodBase.GetMethodFromHandle(methodHandle);
            }
            else
            {
                var methodHandle2 = module.ResolveMethodHandle(methodToken);
                var typeHandle2 = module.ResolveTypeHandle(ownerTypeToken);
                methodInfo = (MethodInfo)MethodBase.GetMethodFromHandle(methodHandle2, typeHandle2);
            }
            // Every matching field receives a delegate to the same target method.
            foreach (FieldInfo fieldInfo in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetField))
            {
                try
                {
                    Delegate value;
                    if (methodInfo.IsStatic)
                    {
                        value = Delegate.CreateDelegate(fieldInfo.FieldType, methodInfo);
                    }

                    else
                    {
                        var parameters = methodInfo.GetParameters();
                        // One extra slot holds the instance. For example, a target with two
                        // parameters gives argumentCount 3 and the types [instance, p1, p2].
                        var argumentCount = parameters.Length + 1;
                        var argumentTypes = new Type[argumentCount];
                        // A value-type instance is passed by reference, so the call acts on the
                        // caller's struct rather than on a boxed copy. A reference-type instance
                        // is typed as Object.
                        if (methodInfo.DeclaringType.IsValueType)
                        {
                            argumentTypes[0] = methodInfo.DeclaringType.MakeByRefType();
                        }
                        else
                        {
                            argumentTypes[0] = typeof(Object);
                        }
                        for (Int32 i = 1; i < argumentCount; i++)
                        {
                            argumentTypes[i] = parameters[i - 1].ParameterType;
                        }
                        // Passing the resolved type as owner with skipVisibility true lets the
                        // emitted body call non-public members of that type.
                        var dynamicMethod = new DynamicMethod(String.Empty, methodInfo.ReturnType, argumentTypes, type, true);
                        var iLGenerator = dynamicMethod.GetILGenerator();
                        // The short Ldarg_0 to Ldarg_3 opcodes load the first four arguments.
                        // Ldarg_S loads argument index 4 and up.
                        iLGenerator.Emit(OpCodes.Ldarg_0);
                        if (argumentCount > 1)
                        {
                            iLGenerator.Emit(OpCodes.Ldarg_1);
                        }
                        if (argumentCount > 2)
                        {
                            iLGenerator.Emit(OpCodes.Ldarg_2);
                        }
                        if (argumentCount > 3)
                        {
                            iLGenerator.Emit(OpCodes.Ldarg_3);
                        }
                        if (argumentCount > 4)
                        {
                            for (Int32 j = 4; j < argumentCount; j++)
                            {
                                iLGenerator.Emit(OpCodes.Ldarg_S, j);
                            }
                        }
                        // The field's protected-internal access flag decides between Callvirt and
                        // Call.
                        iLGenerator.Emit(fieldInfo.IsFamilyOrAssembly ? OpCodes.Callvirt : OpCodes.Call, methodInfo);
                        iLGenerator.Emit(OpCodes.Ret);
                        // The delegate type here is the resolved type itself, not the field's
                        // type.
                        value = dynamicMethod.CreateDelegate(type);
                    }
                    fieldInfo.SetValue(null, value);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
