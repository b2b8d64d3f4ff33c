// Part of the stand-in server: reads one call a line, "Method JSON", calls it on the target and prints
// "=> JSON" or "!! Type: message". The JSON is the call's argument, or its arguments as a JSON array.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Universal.Server
{
    public class LineDispatcher
    {
        private readonly object _target;
        private readonly List<MethodInfo> _methods;
        private readonly TextWriter _output;

        public LineDispatcher(object target, Type contract, TextWriter output)
        {
            _target = target;
            _output = output;
            _methods = new[] { contract }.Concat(contract.GetInterfaces()).SelectMany(m => m.GetMethods()).ToList();
        }

        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (!string.IsNullOrWhiteSpace(line))
                {
                    Dispatch(line.Trim());
                }
            }
        }

        public void Dispatch(string line)
        {
            var space = line.IndexOf(' ');
            var name = space < 0 ? line : line.Substring(0, space);
            var json = space < 0 ? null : line.Substring(space + 1).Trim();

            try
            {
                var result = Invoke(name, json == null ? null : JToken.Parse(json));
                Write("=> " + JsonConvert.SerializeObject(result));
            }
            catch (Exception e)
            {
                while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
                {
                    e = e.InnerException;
                }

                Write($"!! {e.GetType().Name}: {e.Message}");
            }
        }

        private object Invoke(string name, JToken token)
        {
            var candidates = _methods.Where(m => m.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).ToList();
            if (candidates.Count == 0)
            {
                throw new MissingMethodException($"No method {name}.");
            }

            Exception last = null;
            foreach (var method in candidates)
            {
                var parameters = method.GetParameters();
                JToken[] values;
                if (token == null)
                {
                    values = new JToken[0];
                }
                else if (token is JArray array && (parameters.Length != 1 || !IsList(parameters[0].ParameterType)))
                {
                    values = array.ToArray();
                }
                else
                {
                    values = new[] { token };
                }

                if (values.Length != parameters.Length)
                {
                    continue;
                }

                object[] arguments;
                try
                {
                    arguments = parameters.Select((p, i) => values[i].ToObject(p.ParameterType)).ToArray();
                }
                catch (Exception e)
                {
                    last = e;
                    continue;
                }

                var result = Await(method.Invoke(_target, arguments));
                return method.ReturnType == typeof(ValueTask) || method.ReturnType == typeof(Task) ? null : result;
            }

            throw last ?? new ArgumentException($"{name} takes other arguments.");
        }

        private static bool IsList(Type type)
        {
            return type != typeof(string) && typeof(System.Collections.IEnumerable).IsAssignableFrom(type);
        }

        /// <summary>
        /// Waits for a Task or ValueTask and hands back its result, if it has one.
        /// </summary>
        private static object Await(object result)
        {
            if (result == null)
            {
                return null;
            }

            var type = result.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ValueTask<>))
            {
                result = type.GetMethod("AsTask").Invoke(result, null);
            }
            else if (result is ValueTask valueTask)
            {
                result = valueTask.AsTask();
            }

            if (result is Task task)
            {
                task.GetAwaiter().GetResult();
                var property = task.GetType().GetProperty("Result");
                return property?.GetValue(task);
            }

            return result;
        }

        private void Write(string line)
        {
            lock (_output)
            {
                _output.WriteLine(line);
                _output.Flush();
            }
        }
    }
}
