/*
 * Database settings type that adds no members to the inherited DBSettings.
 */
using GALREVAN.Framework.Common.Configs;

namespace GALREVAN.BaseService.DB.Configs;
public class BaseServiceDBSettings : DBSettings
{ }
