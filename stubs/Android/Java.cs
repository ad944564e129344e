// Stands in for Mono.Android's Java.Lang and Java.Io bindings: the wrapper of objects handed to and from the phone.
using System.Linq;

namespace Java.Lang
{
	public interface ICharSequence
	{
	}

	public class Object
	{
		internal object Instance;

		public static implicit operator Object(string value)
		{
			return value == null ? null : new String(value);
		}

		public static implicit operator string(Object value)
		{
			return value == null ? null : value.ToString();
		}

		internal static Object From(object value)
		{
			return value as Object ?? new Object { Instance = value };
		}

		public static Object FromArray<T>(T[] items)
		{
			return new Object { Instance = items };
		}

		public T[] ToArray<T>()
		{
			return ((System.Collections.IEnumerable)Instance).Cast<T>().ToArray();
		}

		public override string ToString()
		{
			// With no wrapped value this gives the .NET type's full name, not Java's class name
			// followed by @ and a hash code.
			return Instance == null ? GetType().FullName : Instance.ToString();
		}
	}

	public sealed class String : Object, ICharSequence
	{
		public String(string value)
		{
			Instance = value;
		}
	}
}

namespace Java.Io
{
	public interface ISerializable
	{
	}
}
