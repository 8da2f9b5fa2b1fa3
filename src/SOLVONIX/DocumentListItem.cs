/*
 * Holds one row of a document list: a local id, an optional remote id, a number, a buyer, a date
 * and a selection flag. ToString shows the number followed by the local id.
 */
using System;

namespace SOLVONIX
{
    public class DocumentListItem
    {
        public long local_id { set; get; }
        public long? remote_id { set; get; }
        public string sub_id { set; get; }
        public string document_number { set; get; }
        public string buyer { set; get; }
        public DateTime Date { set; get; }
        public bool selected { set; get; }

        public override string ToString()
        {
            return $"{document_number} (lid: {local_id})";
        }
    }
}
