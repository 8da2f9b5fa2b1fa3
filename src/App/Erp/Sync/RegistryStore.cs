/*
 * Reads and writes named values under one subkey of the current user's registry hive, with the
 * subkey path taken from the string table. Reads tolerate a missing subkey, while writes create it
 * when needed. A blank or whitespace-only value name is rejected with an ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using App.Resources2;
using Microsoft.Win32;

namespace App.Erp.Sync;

internal class RegistryStore
{
	public static string keyName = StringTable.GetString1870();

	public static string subKeyPath = StringTable.GetString3539();

	/// <summary>
	/// Returns default(T) when the subkey or the value is absent. Otherwise the stored object goes
	/// through Convert.ChangeType, which throws if it cannot be converted, for example a stored
	/// "abc" read as int.
	/// </summary>
	public static T ReadValue<T>(string name)
	{
		if (string.IsNullOrWhiteSpace(name))
		{
			throw new System.ArgumentException(StringTable.GetString3538());
		}
		T result = default(T);
		using (RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKeyPath))
		{
			object value = registryKey?.GetValue(name);
			if (value != null)
			{
				result = (T)System.Convert.ChangeType(value, typeof(T));
			}
		}
		return result;
	}

	public static Dictionary<string, object> ReadAll()
	{
		// If the subkey does not exist, the result is an empty dictionary.
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		using (RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKeyPath))
		{
			if (registryKey != null)
			{
				string[] valueNames = registryKey.GetValueNames();
				foreach (string name in valueNames)
				{
					dictionary[name] = registryKey.GetValue(name);
				}
			}
		}
		return dictionary;
	}

	public static void WriteValue(string name, object value)
	{
		if (string.IsNullOrWhiteSpace(name))
		{
			throw new System.ArgumentException(StringTable.GetString3538());
		}
		// The key is opened writable because SetValue needs write access. CreateSubKey covers the
		// first write, when the subkey does not exist yet.
		RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKeyPath, writable: true);
		if (registryKey == null)
		{
			registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subKeyPath);
		}
		registryKey.SetValue(name, value);
		registryKey.Dispose();
	}
}
