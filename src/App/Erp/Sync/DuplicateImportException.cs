/*
 * Builds an exception whose message fills a fixed Polish duplicate-import template with an entity
 * name and id.
 */
using System;

namespace App.Erp.Sync
{
	internal class DuplicateImportException : Exception
	{
		private const string MessageFormat = "{0} o Id {1} był już zaimportowany";

		private DuplicateImportException(string message) : base(message)
		{
		}

		/// <summary>
		/// The constructor is private, so instances come only from here.
		/// </summary>
		internal static DuplicateImportException Create(string entity, string id)
		{
			string message = string.Format(MessageFormat, entity, id);
			return new DuplicateImportException(message);
		}
	}
}
