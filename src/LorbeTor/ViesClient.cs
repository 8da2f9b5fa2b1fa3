/*
 * Checks a VAT number against the VIES REST service and remembers each answer for the life of the
 * process. A GET request goes to ViesAddress with the country code and the URL-encoded number. The
 * JSON reply's isValid becomes Valid or Invalid and is stored in a static dictionary. Failures are
 * not cached and always surface as ViesLookupException. The shown code never returns Unknown.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace LorbeTor
{
    public class ViesClient
    {
        public enum ViesStatus
        {
            Unknown,
            Valid,
            Invalid
        }

        /// <summary>
        /// Keyed by the trimmed VAT number alone, with no expiry.
        /// </summary>
        private static Dictionary<string, ViesStatus> vies_statuses = new Dictionary< string, ViesStatus >();

        public class ViesLookupException : Exception
        {
            public ViesLookupException( string message )
                : base( message ) { }

            public ViesLookupException( string message, Exception inner )
                : base( message, inner ) { }
        }

        /// <summary>
        /// Only isValid, userError and requestIdentifier are read from the reply.
        /// </summary>
        private class VatVerificationResponse
        {
            public bool isValid { get; set; }
            public DateTime requestDate { get; set; }
            public string userError{ get; set; }
            public string name { get; set; }
            public string address { get; set; }
            public string requestIdentifier { get; set; }
            public string originalVatNumber { get; set; }
            public string vatNumber { get; set; }
            public string[] rulesApplied { get; set; }
        }

        /// <summary>
        /// Discards the request identifier, which is null on a cache hit.
        /// </summary>
        public static ViesStatus CheckVIESStatus( string vat_id, string country_iso_code )
        {
            string requestIdentifier;
            return CheckVIESStatus( vat_id, country_iso_code, out requestIdentifier );
        }

        public static ViesStatus CheckVIESStatus( string vat_id, string country_iso_code, out string requestIdentifier )
        {
            requestIdentifier = null;

            // Both null and empty input raise ArgumentNullException.
            if( string.IsNullOrEmpty( vat_id ) )
            {
                throw new ArgumentNullException( "vat_id" );
            }

            if( string.IsNullOrEmpty( country_iso_code ) )
            {
                throw new ArgumentNullException( "country_iso_code" );
            }

            vat_id = vat_id.Trim();
            country_iso_code = country_iso_code.Trim();

            if( vies_statuses.ContainsKey( vat_id ) == false )
            {
                // Only the VAT number is URL-encoded. The country code is only trimmed.
                string address = $"{GeneralSettings.Default.ViesAddress}/ms/{country_iso_code}/vat/{WebUtility.UrlEncode(vat_id)}";
                
                try
                {
                    using( var lookup_client = new HttpClient() )
                    {
                        using( var response = lookup_client.GetAsync( address ).Result )
                        {
                            response.EnsureSuccessStatusCode();

                            var result = JsonConvert.DeserializeObject<VatVerificationResponse>( response.Content.ReadAsStringAsync().Result );

                            requestIdentifier = result.requestIdentifier;

                            // A userError other than "VALID" or "INVALID" counts as a failure, so
                            // nothing is cached for it.
                            if( string.IsNullOrEmpty( result.userError ) == false && result.userError != "VALID" && result.userError != "INVALID" )
                            {
                                throw new ViesClient.ViesLookupException( result.userError );
                            }

                            vies_statuses[ vat_id ] = result.isValid ? ViesStatus.Valid : ViesStatus.Invalid;
                        }
                    }
                }
                catch( Exception ex )
                {
                    // Every failure, including the userError case above, is rethrown with one
                    // generic message, and the cause is kept as InnerException.
                    throw new ViesClient.ViesLookupException( "Błąd komunikacji z VIES", ex );
                }
            }

            return vies_statuses[ vat_id ];
        }
    }
}
