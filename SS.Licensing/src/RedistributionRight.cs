/*
 * Enum of redistribution terms, with a string-name JSON converter attached.
 */
using System.Text.Json.Serialization;

namespace SS.Licensing;

/// <summary>
/// Renaming a member changes the JSON text and breaks previously stored data.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<RedistributionRight>))]
public enum RedistributionRight
{
    RoyaltyFree,
    Prohibited,
    SeparateAgreement,
}
