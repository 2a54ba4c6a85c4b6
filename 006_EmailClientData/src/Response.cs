using System;

namespace EmailClient.Data;

/// <summary>
/// Value equality compares both Result and LastSyncTime, so equal results with different times differ.
/// </summary>
public record struct Response<T>(T Result, DateTimeOffset LastSyncTime);
