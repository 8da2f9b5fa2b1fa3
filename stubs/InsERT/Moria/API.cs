// Stand-in for the ERP SDK's public dictionaries (InsERT.Moria.API).
namespace InsERT.Moria.API
{
    using System.Collections.Generic;
    using InsERT.Moria.Sfera;

    public static class Dictionaries
    {
        /// <summary>The symbols of the currencies the program knows, the home currency first.</summary>
        public static IEnumerable<string> Currencies() => BazaDanych.Waluty;
    }
}
