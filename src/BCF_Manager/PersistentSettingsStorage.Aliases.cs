namespace BCF_Manager
{
	// The second names the issue grid's column-layout code gives the storage members.
	public sealed partial class PersistentSettingsStorage
	{
		public static PersistentSettingsStorage CreatePersistentSettingsStorage(string settingsRoot, object userGuid, string projectGuid) => Get(settingsRoot, (string)userGuid, projectGuid);
		public bool RegisterExceptionHandler(HandleExceptionDelegate exceptionHandler) => Load(exceptionHandler);
		public bool DestroyRegisteredExceptionHandler(HandleExceptionDelegate exceptionHandler) => Save(exceptionHandler);
		public SettingsGroup FromProperty(string groupName) => this[groupName];
		public DataGridColumnStateGroup CreateProperty(string name) => CreateColumnSettingsGroup(name);
	}
}
