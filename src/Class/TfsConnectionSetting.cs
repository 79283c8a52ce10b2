/*
 * Holds one TFS connection as eight text properties, all filled at once by the constructor and
 * each open to change afterwards.
 */
using System;

namespace selsanex.NavObjectEditor.Class {
  /// <summary>
  /// One TFS connection of the settings; all eight values are kept as text.
  /// </summary>
  [Serializable]
  public class TfsConnectionSetting {

    public string Url { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public string Domain { get; set; }
    public string BuildNumberField { get; set; }
    public string BuildDefinition { get; set; }
    public string IterationPathField { get; set; }
    public string Default { get; set; }

    /// <summary>
    /// Arguments follow the order of the properties and are stored unchecked, so null or empty
    /// values pass through as they are.
    /// </summary>
    public TfsConnectionSetting(string url, string user, string password, string domain, string buildNumberField, string buildDefinition, string iterationPathField, string @default) {
      Url = url;
      User = user;
      Password = password;
      Domain = domain;
      BuildNumberField = buildNumberField;
      BuildDefinition = buildDefinition;
      IterationPathField = iterationPathField;
      Default = @default;
    }
  }
}
