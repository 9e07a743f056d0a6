-- The Registration module's scheduler tasks in the host's Schedule table (daily; kept as they are once there),
-- with the portal that the tasks reading a PortalID setting work for.
INSERT IGNORE INTO Schedule (TypeFullName, FriendlyName, TimeLapse, TimeLapseMeasurement, Enabled) VALUES
	('Valvilio.DNN.Modules.Registration.ValvilioARBApplication, Valvilio.DNN.Modules.Registration', 'Registration: scheduled payments', 1, 'd', 1),
	('Valvilio.DNN.Modules.Registration.ValvilioARBTransHistory, Valvilio.DNN.Modules.Registration', 'Registration: Authorize.Net transaction import', 1, 'd', 1),
	('Valvilio.DNN.Modules.Registration.RecurringStartDateUpdater, Valvilio.DNN.Modules.Registration', 'Registration: recurring start date updater', 1, 'd', 1),
	('Valvilio.DNN.Modules.Registration.RecurringScheduler, Valvilio.DNN.Modules.Registration', 'Registration: card recharge (ResetCards)', 1, 'd', 1),
	('Valvilio.DNN.Modules.Registration.MSCRMScheduler, Valvilio.DNN.Modules.Registration', 'Registration: card recharge (SendToCRM)', 1, 'd', 1);

INSERT IGNORE INTO ScheduleItemSettings (ScheduleID, SettingName, SettingValue)
	SELECT ScheduleID, 'PortalID', '0' FROM Schedule
	WHERE TypeFullName IN ('Valvilio.DNN.Modules.Registration.ValvilioARBTransHistory, Valvilio.DNN.Modules.Registration',
		'Valvilio.DNN.Modules.Registration.RecurringStartDateUpdater, Valvilio.DNN.Modules.Registration');
