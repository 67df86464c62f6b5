/*
 * Groups two enumerations, a module's detailed state and its error code, inside a class with only
 * a parameterless constructor, so the enums are referenced as ModuleStatus.DetailedState and
 * ModuleStatus.ErrorCode.
 */
namespace Brimeto.Empower.Common
{
  public class ModuleStatus
  {
    public ModuleStatus()
    {
    }
    public enum DetailedState
    {
      None,
      OffVacant,
      OffError,
      OffAgentIdle,
      OffUser,
      OffAirplane,
      OffSuspend,
      OnPreAuthorization,
      On,
      OnSuspend,
      Busy
    }
    public enum ErrorCode
    {
      None,
      UnspecifiedError,
      IncompatibleModule,
      AgentUnavailable,
      AuthorizationFailed,
      AgentValidityPeriodExpired,
      ModuleOverCurrentCondition,
      AgentCallbackFailed,
      AgentReleased,
      ModulesTotalOverCurrentCondition
    }
  }
}
