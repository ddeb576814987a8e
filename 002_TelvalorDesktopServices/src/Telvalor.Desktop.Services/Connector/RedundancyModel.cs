/*
 * Lists the two redundancy models: active-active and active-passive.
 */
namespace Telvalor.Desktop.Services.Connector;

public enum RedundancyModel
{
    ActiveActive,
    ActivePassive
}
