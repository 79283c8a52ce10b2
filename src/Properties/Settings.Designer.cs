namespace selsanex.NavObjectEditor.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "" +
        "10.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }

        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Program Files (x86)\\IDM Computer Solutions\\UltraCompare\\uc.exe")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string externalViewer {
            get {
                return ((string)(this["externalViewer"]));
            }
            set {
                this["externalViewer"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Program Files (x86)\\IDM Computer Solutions\\UltraCompare\\uc.exe")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string externalComparer {
            get {
                return ((string)(this["externalComparer"]));
            }
            set {
                this["externalComparer"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Office2k7Black")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string theme_window {
            get {
                return ((string)(this["theme_window"]));
            }
            set {
                this["theme_window"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("%1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string externalViewerParameter {
            get {
                return ((string)(this["externalViewerParameter"]));
            }
            set {
                this["externalViewerParameter"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("%1 %2")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string externalComparerParameter {
            get {
                return ((string)(this["externalComparerParameter"]));
            }
            set {
                this["externalComparerParameter"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int navisionGridCount {
            get {
                return ((int)(this["navisionGridCount"]));
            }
            set {
                this["navisionGridCount"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("-3 %1 %2 %3")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string externalMergeParameter {
            get {
                return ((string)(this["externalMergeParameter"]));
            }
            set {
                this["externalMergeParameter"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Program Files (x86)\\IDM Computer Solutions\\UltraCompare\\uc.exe")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string externalMerger {
            get {
                return ((string)(this["externalMerger"]));
            }
            set {
                this["externalMerger"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Merge_NavisionGrid1 {
            get {
                return ((int)(this["NavisionGridChooser_Merge_NavisionGrid1"]));
            }
            set {
                this["NavisionGridChooser_Merge_NavisionGrid1"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Merge_NavisionGrid2 {
            get {
                return ((int)(this["NavisionGridChooser_Merge_NavisionGrid2"]));
            }
            set {
                this["NavisionGridChooser_Merge_NavisionGrid2"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Merge_NavisionGrid3 {
            get {
                return ((int)(this["NavisionGridChooser_Merge_NavisionGrid3"]));
            }
            set {
                this["NavisionGridChooser_Merge_NavisionGrid3"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Merge_NavisionGrid4 {
            get {
                return ((int)(this["NavisionGridChooser_Merge_NavisionGrid4"]));
            }
            set {
                this["NavisionGridChooser_Merge_NavisionGrid4"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("// ABC Start")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dialog_Docu_Start {
            get {
                return ((string)(this["Dialog_Docu_Start"]));
            }
            set {
                this["Dialog_Docu_Start"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("// ABC End")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dialog_Docu_End {
            get {
                return ((string)(this["Dialog_Docu_End"]));
            }
            set {
                this["Dialog_Docu_End"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ExpansiveMode {
            get {
                return ((bool)(this["ExpansiveMode"]));
            }
            set {
                this["ExpansiveMode"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UseFiles {
            get {
                return ((bool)(this["UseFiles"]));
            }
            set {
                this["UseFiles"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DockManagerLayout {
            get {
                return ((string)(this["DockManagerLayout"]));
            }
            set {
                this["DockManagerLayout"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Compare_NavisionGrid1 {
            get {
                return ((int)(this["NavisionGridChooser_Compare_NavisionGrid1"]));
            }
            set {
                this["NavisionGridChooser_Compare_NavisionGrid1"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Compare_NavisionGrid2 {
            get {
                return ((int)(this["NavisionGridChooser_Compare_NavisionGrid2"]));
            }
            set {
                this["NavisionGridChooser_Compare_NavisionGrid2"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Copy_NavisionGrid1 {
            get {
                return ((int)(this["NavisionGridChooser_Copy_NavisionGrid1"]));
            }
            set {
                this["NavisionGridChooser_Copy_NavisionGrid1"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NavisionGridChooser_Single_NavisionGrid1 {
            get {
                return ((int)(this["NavisionGridChooser_Single_NavisionGrid1"]));
            }
            set {
                this["NavisionGridChooser_Single_NavisionGrid1"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AutoStartObjectTextLoader {
            get {
                return ((bool)(this["AutoStartObjectTextLoader"]));
            }
            set {
                this["AutoStartObjectTextLoader"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string filesFolderPath {
            get {
                return ((string)(this["filesFolderPath"]));
            }
            set {
                this["filesFolderPath"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("http://tfs-server.example:8080//")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string tfs_server {
            get {
                return ((string)(this["tfs_server"]));
            }
            set {
                this["tfs_server"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("%server%___%database%")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string tfs_project {
            get {
                return ((string)(this["tfs_project"]));
            }
            set {
                this["tfs_project"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool tfs_enabled {
            get {
                return ((bool)(this["tfs_enabled"]));
            }
            set {
                this["tfs_enabled"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("English")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute(" - CL")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string tfs_dev_suffix {
            get {
                return ((string)(this["tfs_dev_suffix"]));
            }
            set {
                this["tfs_dev_suffix"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AutoCompile {
            get {
                return ((bool)(this["AutoCompile"]));
            }
            set {
                this["AutoCompile"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool TFSAutoCompile {
            get {
                return ((bool)(this["TFSAutoCompile"]));
            }
            set {
                this["TFSAutoCompile"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UseGridFunctionsInOrder {
            get {
                return ((bool)(this["UseGridFunctionsInOrder"]));
            }
            set {
                this["UseGridFunctionsInOrder"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AutoUpload {
            get {
                return ((bool)(this["AutoUpload"]));
            }
            set {
                this["AutoUpload"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LicenseFileLocation {
            get {
                return ((string)(this["LicenseFileLocation"]));
            }
            set {
                this["LicenseFileLocation"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ulong Setting {
            get {
                return ((ulong)(this["Setting"]));
            }
            set {
                this["Setting"] = value;
            }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::selsanex.NavObjectEditor.Class.TfsConnectionSettings TfsConnectionSettingList {
            get {
                return ((global::selsanex.NavObjectEditor.Class.TfsConnectionSettings)(this["TfsConnectionSettingList"]));
            }
            set {
                this["TfsConnectionSettingList"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FF008000")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_Changed {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_Changed"]));
            }
            set {
                this["Color_NavObject_Changed"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FFEE82EE")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_ObjectTextError {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_ObjectTextError"]));
            }
            set {
                this["Color_NavObject_ObjectTextError"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FFFF0000")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_NoLicense {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_NoLicense"]));
            }
            set {
                this["Color_NavObject_NoLicense"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FFFF00FF")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_IsNew {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_IsNew"]));
            }
            set {
                this["Color_NavObject_IsNew"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FFFF0000")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_TFSIsNewer {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_TFSIsNewer"]));
            }
            set {
                this["Color_NavObject_TFSIsNewer"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FF32CD32")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_TFSIsOlder {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_TFSIsOlder"]));
            }
            set {
                this["Color_NavObject_TFSIsOlder"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FF000000")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_TextLoaded {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_TextLoaded"]));
            }
            set {
                this["Color_NavObject_TextLoaded"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("#FF708090")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_TextNotLoaded {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_TextNotLoaded"]));
            }
            set {
                this["Color_NavObject_TextNotLoaded"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SetModify {
            get {
                return ((bool)(this["SetModify"]));
            }
            set {
                this["SetModify"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ApplicationVersion {
            get {
                return ((string)(this["ApplicationVersion"]));
            }
            set {
                this["ApplicationVersion"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NavisionGridLayout1 {
            get {
                return ((string)(this["NavisionGridLayout1"]));
            }
            set {
                this["NavisionGridLayout1"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NavisionGridLayout2 {
            get {
                return ((string)(this["NavisionGridLayout2"]));
            }
            set {
                this["NavisionGridLayout2"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NavisionGridLayout3 {
            get {
                return ((string)(this["NavisionGridLayout3"]));
            }
            set {
                this["NavisionGridLayout3"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NavisionGridLayout4 {
            get {
                return ((string)(this["NavisionGridLayout4"]));
            }
            set {
                this["NavisionGridLayout4"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AutoUpdateView {
            get {
                return ((bool)(this["AutoUpdateView"]));
            }
            set {
                this["AutoUpdateView"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#FF0000FF")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Media.Color Color_NavObject_TFSOtherDiff {
            get {
                return ((global::System.Windows.Media.Color)(this["Color_NavObject_TFSOtherDiff"]));
            }
            set {
                this["Color_NavObject_TFSOtherDiff"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool TFSSolveConflictsInternal {
            get {
                return ((bool)(this["TFSSolveConflictsInternal"]));
            }
            set {
                this["TFSSolveConflictsInternal"] = value;
            }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::selsanex.NavObjectEditor.Class.UploadedSettings UploadedSettingList {
            get {
                return ((global::selsanex.NavObjectEditor.Class.UploadedSettings)(this["UploadedSettingList"]));
            }
            set {
                this["UploadedSettingList"] = value;
            }
        }
    }
}
