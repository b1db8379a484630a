/*
 * Serves typed constants and arrays from data embedded in the running assembly, and loads an
 * assembly from a manifest resource when the runtime asks for one. EmbeddedData reads one
 * resource, whose name comes from XOR-ing a literal, into four count-prefixed arrays when its
 * getters are first used. LoadArray rebuilds a single typed array from a byte blob.
 * AssemblyResolver hooks AppDomain.ResourceResolve once, then on demand reads a list of names and
 * raw assembly bytes from another resource and returns that assembly for any matching name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

internal class EmbeddedData
{
	/// <summary>
	/// The first call to any getter runs the ResourceArrays static constructor, which reads the
	/// whole resource. A section whose stored count was zero or less leaves its field null, so
	/// indexing it throws NullReferenceException.
	/// </summary>
	public static int GetInt(int index)
	{
		return ResourceArrays.Instance.ints[index];
	}

	public static long GetLong(int index)
	{
		return ResourceArrays.Instance.longs[index];
	}

	public static float GetFloat(int index)
	{
		return ResourceArrays.Instance.floats[index];
	}

	public static double GetDouble(int index)
	{
		return ResourceArrays.Instance.doubles[index];
	}

	/// <summary>
	/// The stream is disposed in the finally block, so it is released even when Deserialize throws.
	/// </summary>
	public static Array LoadArray(byte[] data)
	{
		MemoryStream stream = StreamHelper.CopyToMemoryStream(new MemoryStream(data));
		try
		{
			return ResourceArrays.Deserialize(stream);
		}
		finally
		{
			if (stream != null)
			{
				stream.Dispose();
			}
		}
	}

	/// <summary>
	/// Each character is XOR-ed with 0x98 on its own, so walking from last to first gives the same
	/// result as walking forward.
	/// </summary>
	public static string GetResourceName()
	{
		char[] array = "Üòþö".ToCharArray();
		int num = array.Length;
		while (--num >= 0)
		{
			array[num] = (char)(array[num] ^ 0x98);
		}
		return new string(array);
	}

	private sealed class ResourceArrays
	{
		private static readonly NameGetter nameGetter;

		public static readonly ResourceArrays Instance;

		internal int[] ints;

		internal long[] longs;

		internal float[] floats;

		internal double[] doubles;

		/// <summary>
		/// nameGetter must be assigned before Instance, because the private constructor calls
		/// nameGetter() to find the resource name.
		/// </summary>
		static ResourceArrays()
		{
			nameGetter = new NameGetter(GetResourceName);
			Instance = new ResourceArrays();
		}

		private ResourceArrays()
		{
			MemoryStream stream = StreamHelper.CopyToMemoryStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(nameGetter()));
			ReadArrays(stream);
		}

		private void ReadArrays(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// Each section is a masked Int32 count followed by its values. Arrays fill from the
			// last index down: with a count of 3 the first value read lands in ints[2] and the
			// last in ints[0]. Int and long values are XOR-masked; float and double values are
			// read as stored.
			int count = reader.ReadInt32() ^ 202164768;
			if (count > 0)
			{
				ints = new int[count];
				while (--count >= 0)
				{
					ints[count] = reader.ReadInt32() ^ 0x40274F95;
				}
			}

			count = reader.ReadInt32() ^ 0x2D834766;
			if (count > 0)
			{
				longs = new long[count];
				while (--count >= 0)
				{
					longs[count] = reader.ReadInt64() ^ 846124375L;
				}
			}

			count = reader.ReadInt32() ^ 587631177;
			if (count > 0)
			{
				floats = new float[count];
				while (--count >= 0)
				{
					floats[count] = reader.ReadSingle();
				}
			}

			count = reader.ReadInt32() ^ 0x2E762BA1;
			if (count > 0)
			{
				doubles = new double[count];
				while (--count >= 0)
				{
					doubles[count] = reader.ReadDouble();
				}
			}
		}

		/// <summary>
		/// The layout is a type-name string, a masked Int32 length, then a kind byte. Type.GetType
		/// is called with throwOnError true, so an unknown name throws even for kinds 1 and 2,
		/// which never use the type.
		/// </summary>
		internal static Array Deserialize(MemoryStream stream)
		{
			BinaryReader reader = new BinaryReader(stream);
			string typeName = reader.ReadString();
			int length = reader.ReadInt32() ^ 1221545607;
			byte kind = reader.ReadByte();
			Type elementType = Type.GetType(typeName, true);
			if (kind == 1)
			{
				byte[] bytes = new byte[length];
				reader.Read(bytes, 0, length);
				return bytes;
			}
			if (kind == 2)
			{
				return reader.ReadChars(length);
			}
			Array array = Array.CreateInstance(elementType, length);
			ReadElements(kind, array, length, reader);
			return array;
		}

		/// <summary>
		/// Kinds 3 to 13 each pick one BinaryReader method, and any other kind throws. SetValue
		/// needs the boxed value to fit the element type created in Deserialize.
		/// </summary>
		private static void ReadElements(byte kind, Array array, int length, BinaryReader reader)
		{
			for (int i = 0; i < length; i++)
			{
				object value;
				switch (kind)
				{
				case 3:
					value = reader.ReadBoolean();
					break;
				case 4:
					value = reader.ReadDouble();
					break;
				case 5:
					value = reader.ReadInt16();
					break;
				case 6:
					value = reader.ReadInt32();
					break;
				case 7:
					value = reader.ReadInt64();
					break;
				case 8:
					value = reader.ReadSByte();
					break;
				case 9:
					value = reader.ReadSingle();
					break;
				case 10:
					value = reader.ReadUInt16();
					break;
				case 11:
					value = reader.ReadUInt32();
					break;
				case 12:
					value = reader.ReadUInt64();
					break;
				case 13:
					value = reader.ReadDecimal();
					break;
				default:
					throw new InvalidOperationException();
				}
				array.SetValue(value, i);
			}
		}
	}

	private delegate string NameGetter();
}

internal class AssemblyResolver
{
	private delegate string StringDecoder(int key);

	private static Assembly resolvedAssembly;

	private static object syncRoot;

	private static int registered;

	private static string[] assemblyNames;

	private static StringDecoder decoder;

	static AssemblyResolver()
	{
		syncRoot = new object();
		decoder = new StringDecoder(DecodeString);
	}

	/// <summary>
	/// The unlocked check skips taking the lock once registration is done, and the second check
	/// under the lock keeps two racing callers from adding the handler twice.
	/// </summary>
	public static void RegisterResolver()
	{
		if (registered != 0)
		{
			return;
		}
		try
		{
			Monitor.Enter(syncRoot);
			if (registered == 0)
			{
				AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
				registered = 1;
			}
		}
		finally
		{
			Monitor.Exit(syncRoot);
		}
	}

	/// <summary>
	/// FindAssembly calls this with key 107, and each character is XOR-ed with both 0x5E and that
	/// key.
	/// </summary>
	public static string DecodeString(int key)
	{
		char[] array = "qRQw".ToCharArray();
		int num = array.Length;
		while (--num >= 0)
		{
			array[num] = (char)(array[num] ^ 0x5E ^ key);
		}
		return new string(array);
	}

	public static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
	{
		return FindAssembly(args.Name);
	}

	/// <summary>
	/// While assemblyNames is null, every resolve request retries the load under the lock.
	/// Exceptions are swallowed, so a failed load returns null. Names are compared ordinally and
	/// case-insensitively, and every match returns the same single assembly.
	/// </summary>
	private static Assembly FindAssembly(string name)
	{
		if (assemblyNames == null)
		{
			Monitor.Enter(syncRoot);
			try
			{
				if (assemblyNames == null)
				{
					Stream stream = typeof(AssemblyResolver).Assembly.GetManifestResourceStream(decoder(107));
					if (stream != null)
					{
						resolvedAssembly = LoadAssembly(stream);
					}
				}
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}
		if (assemblyNames == null)
		{
			return null;
		}
		string[] names = assemblyNames;
		for (int i = 0; i < names.Length; i++)
		{
			if (string.Equals(name, names[i], StringComparison.OrdinalIgnoreCase))
			{
				return resolvedAssembly;
			}
		}
		return null;
	}

	private static Assembly LoadAssembly(Stream stream)
	{
		BinaryReader reader = new BinaryReader(StreamHelper.CopyToMemoryStream(stream));
		// The layout is a masked count, then that many strings with each character XOR-ed with
		// 3737, then a masked byte length and the raw assembly image.
		int count = reader.ReadInt32() ^ 232376988;
		string[] names = new string[count];
		for (int i = 0; i < count; i++)
		{
			string encoded = reader.ReadString();
			char[] chars = new char[encoded.Length];
			for (int j = 0; j < chars.Length; j++)
			{
				chars[j] = (char)(encoded[j] ^ 3737);
			}
			names[i] = new string(chars);
		}
		assemblyNames = names;
		int length = reader.ReadInt32() ^ 578818903;
		byte[] bytes = new byte[length];
		reader.Read(bytes, 0, length);
		return Assembly.Load(bytes);
	}
}
