namespace BELLERO.Master.Properties {
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
  internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
    
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    
    public static Settings Default {
      get {
        return defaultInstance;
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local)\\TALSAREL;Initial Catalog=TSeibiServer;Persist Security Info" +
        "=True;User ID=sa;Password=YOUR_PASSWORD")]
    [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
    public string TSeibiServerConnectionString {
      get {
        return ((string)(this["TSeibiServerConnectionString"]));
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local)\\TALSAREL;Initial Catalog=TSeibiLocal;Persist Security Info" +
        "=True;User ID=sa;Password=YOUR_PASSWORD")]
    [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
    public string TSeibiLocalConnectionString {
      get {
        return ((string)(this["TSeibiLocalConnectionString"]));
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local)\\TALSAREL;Initial Catalog=TSeibiLocalADR;Persist Security Inf" +
        "o=True;User ID=sa;Password=YOUR_PASSWORD")]
    [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
    public string TSeibiLocalADRConnectionString {
      get {
        return ((string)(this["TSeibiLocalADRConnectionString"]));
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local)\\TALSAREL;Initial Catalog=TSeibiLocalREP;Persist Security Inf" +
        "o=True;User ID=sa;Password=YOUR_PASSWORD")]
    [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
    public string TSeibiLocalREPConnectionString {
      get {
        return ((string)(this["TSeibiLocalREPConnectionString"]));
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local)\\TALSAREL;Initial Catalog=TSeibiLocalFOR;Persist Security Inf" +
        "o=True;User ID=sa;Password=YOUR_PASSWORD")]
    [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
    public string TSeibiLocalFORConnectionString {
      get {
        return ((string)(this["TSeibiLocalFORConnectionString"]));
      }
    }
  }
}
