/*
 * Reflection helpers used by the proxy code. They read the member behind a lambda, test whether a
 * type derives from or implements an open generic type, and create and drive
 * TaskCompletionSource<T> and Task<T> objects whose T is known only at run time. The wrappers
 * reach Task, SetResult, SetException and Result by name through reflection. Callers such as
 * AsyncObjectInterceptor can thus complete a typed task while holding plain object values.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Selvelix.Common.Development;

namespace Selvelix.Common.Reflection
{
    public static class ReflectionExtensions
    {
        public static MemberInfo GetMemberInfo<TProperty>(Expression<Func<TProperty>> selector)
        {
            Guard.IsNotNull(selector);

            Expression body = selector;

            // An Expression<Func<TProperty>> is always a lambda, so the member access is its body;
            // e.g. () => item.Name yields the PropertyInfo for Name, and a field access yields a
            // FieldInfo.
            if (body is LambdaExpression lambda)
            {
                body = lambda.Body;
            }

            // Any other body, such as the method call () => item.GetName(), throws
            // InvalidOperationException.
            if (body.NodeType != ExpressionType.MemberAccess)
            {
                throw new InvalidOperationException();
            }

            if (!(body is MemberExpression expression))
            {
                throw new ArgumentException($"Expression '{body}' refers to a method, not a property.");
            }

            return expression.Member;
        }

        public static bool IsAssignableFromGenericType(this Type genericType, Type givenType)
        {
            Guard.IsNotNull(genericType);
            Guard.IsNotNull(givenType);
            if (!genericType.GetTypeInfo().IsGenericType)
                throw new ArgumentException("Type is not generic", nameof(genericType));
            TypeInfo typeInfo = givenType.GetTypeInfo();
            // ImplementedInterfaces includes inherited interfaces, so List<int> matches
            // IEnumerable<> in one step.
            if (typeInfo.ImplementedInterfaces.Any(it => it.IsConstructedGenericType && it.GetGenericTypeDefinition() == genericType)) return true;
            if (givenType.IsConstructedGenericType && givenType.GetGenericTypeDefinition() == genericType) return true;
            // Class hierarchies are walked by recursion on the base type; e.g. a class deriving
            // from List<int> matches List<> on the second call, and reaching a null base type
            // returns false.
            Type? baseType = typeInfo.BaseType;
            if (baseType == null) return false;
            return IsAssignableFromGenericType(genericType, baseType);
        }       
    }
    
    public static class TaskCompletionSourceFactory 
    {
        public static object Create(Type type)
        {
            Guard.IsNotNull(type);
            
            // e.g. typeof(int) gives a new TaskCompletionSource<int>, returned as object.
            return Activator.CreateInstance(typeof(TaskCompletionSource<>).MakeGenericType(type)) 
                   ?? throw new Exception($"Failed create instance of type '{type.Name}'.");            
        }
    }

    public sealed class TaskCompletionSourceWrapper
    {
        private object _tcs;

        public TaskCompletionSourceWrapper(object tcs)
        {
            Guard.IsNotNull(tcs);
            Guard.IsTrue(Helpers.TypeHelper.IsTaskCompletionSource(tcs));
            _tcs = tcs;
        }

        public TaskCompletionSourceWrapper(Type type)
        {
            Guard.IsNotNull(type);
            _tcs = TaskCompletionSourceFactory.Create(type);
        }

        public Task Task
        {
            get
            {
                var tcsType = _tcs.GetType();
                // The Task property is looked up by name because the source's generic type is not
                // known statically.
                var taskProperty = tcsType.GetProperty("Task");
                var taskGetter = taskProperty?.GetMethod;
                var taskValue = taskGetter?.Invoke(_tcs, null);
                return taskValue?.Cast<Task>()!;
            }
        }

        public void SetResult(object? result)
        {
            var type = _tcs.GetType();
            var setResultMethod = type.GetMethod("SetResult");
            // The value is passed as object; MethodInfo.Invoke turns null into the default value
            // when T is a value type.
            setResultMethod?.Invoke(_tcs, new[] {result});
        }

        public void SetException(Exception ex)
        {
            // TaskCompletionSource<T> has SetException overloads for one Exception and for a
            // sequence; the filters keep the single-Exception one, and Single throws unless
            // exactly one matches.
            var setExceptionMethod = _tcs.GetType().GetMethods()
                .Where(m => m.Name == "SetException")
                .Where(m => m.GetParameters().Length == 1)
                .Where(m => m.GetParameters().Single().ParameterType == typeof(Exception))
                .Single();
            
            setExceptionMethod.Invoke(_tcs, new object?[] {ex});
        }        
    }


    public sealed class TaskWithResultWrapper
    {
        private object _task;

        public TaskWithResultWrapper(object task)
        {
            _task = task;
        }
        public TaskWithResultWrapper(Task task) 
        {
            _task = task;
        }

        public Object? Result
        {
            get
            {
                // Reading Result on a Task<T> waits for completion, so AsyncObjectInterceptor
                // reads it only after the task ran to completion; a type with no public Result
                // property yields null.
                return _task.GetType()
                    .GetProperty("Result")?.GetMethod?.Invoke(_task, null);
            }
        }
    }
}
