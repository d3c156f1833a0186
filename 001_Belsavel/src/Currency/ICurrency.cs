/*
 * Describes a currency by numeric ID, display name, and thumbnail name.
 */
using System;

namespace Belsavel.Currency
{
    public interface ICurrency
    {
        int CurrencyId { get; }
        string Name { get; }
        String Thumbnail { get; }
    }
}
