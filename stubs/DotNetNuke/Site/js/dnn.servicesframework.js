// Stand-in for DotNetNuke's services framework script: $.ServicesFramework(moduleId) gives the Web API root of a module
// folder and sets the ModuleId, TabId and anti-forgery headers on a request.
(function ($) {
	$.ServicesFramework = function (moduleId) {
		var tabId = (/[?&]tabid=(\d+)/i.exec(location.search) || [0, -1])[1];
		var antiForgery = function () { return $('input[name="__RequestVerificationToken"]').val(); };
		return {
			getServiceRoot: function (moduleName) { return (window.dnnAppPath || '') + '/DesktopModules/' + moduleName + '/API/'; },
			getModuleId: function () { return moduleId; },
			getTabId: function () { return tabId; },
			getAntiForgeryKey: function () { return 'RequestVerificationToken'; },
			getAntiForgeryValue: antiForgery,
			setModuleHeaders: function (xhr) {
				xhr.setRequestHeader('ModuleId', moduleId);
				xhr.setRequestHeader('TabId', tabId);
				xhr.setRequestHeader('RequestVerificationToken', antiForgery());
			}
		};
	};
})(jQuery);
