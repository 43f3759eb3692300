/*
 * Wraps a reflected method call so that a callback sees the method's result, whether the method
 * returns a plain value or a Task. Invoke first lets the base interceptor run the method, and a
 * non-Task result goes straight to ContinueWithAction and is returned. For a Task, it creates a
 * TaskCompletionSource of the matching result type through TaskCompletionSourceWrapper. A
 * continuation then maps the finished task's state onto that source: cancel, success through the
 * callback, or fault through ExceptionHandlerFunction. Callers get the wrapper's task in place of
 * the one the target method produced.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Selvelix.Common.Reflection;

namespace Selvelix.Common.Proxies
{
    public class AsyncObjectInterceptor : DefaultObjectInterceptor
    {
        public AsyncObjectInterceptor()
        {
            // The handler returns a new ExceptionHandlerResult, whose Handled is false, so faulted
            // tasks keep their exception.
            ContinueWithAction = obj => { };
            ExceptionHandlerFunction = ex => { return new ExceptionHandlerResult();}; 
        }
        
        public AsyncObjectInterceptor(Action<object?> action, Func<Exception, ExceptionHandlerResult>? exceptionHandlerFunction = null)
        {
            ContinueWithAction = action;
            // A null handler falls back to the same not-handled default; the callback is stored as
            // given.
            if(exceptionHandlerFunction != default)
                ExceptionHandlerFunction = exceptionHandlerFunction;
            else
                ExceptionHandlerFunction = ex => { return new ExceptionHandlerResult();}; 
        }

        protected Action<object?> ContinueWithAction { get; set; }
        
        protected Func<Exception, ExceptionHandlerResult> ExceptionHandlerFunction { get; set; }
        
        public override object? Invoke(object instance, MethodInfo targetMethod, object[]? args)
        {
            
            Guard.IsNotNull(targetMethod);

            object? invokeResult = base.Invoke(instance, targetMethod, args);
            
            if( invokeResult is Task task  )
            {                
                var returnType = targetMethod.ReturnType;
                if (returnType.IsGenericType)
                {
                    // A Task<T> return type yields T, so the replacement task still matches the
                    // declared return type; e.g. Task<int> gives a TaskCompletionSource<int>.
                    var tcsw = new TaskCompletionSourceWrapper(returnType.GetGenericArguments().Single());

                    task.ContinueWith((t) =>
                        {
                            // Cancellation is set as a TaskCanceledException, so the returned task
                            // ends faulted rather than canceled.
                            if (t.Status == TaskStatus.Canceled)
                            {
                                tcsw.SetException(new TaskCanceledException(t));
                                return;
                            }

                            if (t.Status == TaskStatus.RanToCompletion)
                            {
                                // The task has already run to completion, so reading Result
                                // through reflection returns at once.
                                var tw = new TaskWithResultWrapper(t);
                                
                                var result = tw.Result;
                                
                                try
                                {
                                    ContinueWithAction(result);
                                }
                                catch (Exception ex)
                                {
                                    // If the callback throws, the returned task fails with that
                                    // exception wrapped in an AggregateException, and the result
                                    // is not delivered.
                                    tcsw.SetException(new AggregateException(ex));
                                    return;
                                }

                                tcsw.SetResult(result);

                                return;
                            }

                            if (t.Status == TaskStatus.Faulted)
                            {
                                // If the handler reports Handled, the fault is swallowed and the
                                // caller receives a null result.
                                var res = ExceptionHandlerFunction(t.Exception!);

                                if (res.Handled)
                                {
                                    tcsw.SetResult(null);
                                    return;
                                }    
                                
                                tcsw.SetException(t.Exception!);
                            }                        
                        },
                        TaskScheduler.Current);

                    return tcsw.Task;
                }
                else
                {
                    // A plain Task has no result type, so a TaskCompletionSource<object> is used;
                    // its Task<object> still satisfies a declared Task return.
                    Type type = typeof(object);
                    
                    var tcsw = new TaskCompletionSourceWrapper(type);

                    task.ContinueWith((t) => {

                        if (t.Status == TaskStatus.Canceled)
                        {
                            tcsw.SetException(new TaskCanceledException(t));
                            return;
                        }

                        if (t.Status == TaskStatus.Faulted)
                        {
                            if (ExceptionHandlerFunction(t.Exception!).Handled)
                                tcsw.SetResult(null);
                            else
                                tcsw.SetException(t.Exception!);
                            return;
                        }

                        // On success the callback always receives null, since a non-generic Task
                        // carries no value.
                        object? result = null;

                        try
                        {
                            ContinueWithAction(result);
                        }
                        catch (Exception ex)
                        {
                            tcsw.SetException(new AggregateException(ex));
                            return;
                        }

                        tcsw.SetResult(result);

                    },
                    TaskScheduler.Current);

                    return tcsw.Task;
                }
            }

            // Non-Task results, including null, reach the callback synchronously, and an exception
            // it throws propagates to the caller.
            ContinueWithAction(invokeResult);            
            return invokeResult;
        }                                       
    }   
}
