/// <summary>
/// Fixes the cache key type to int and adds no behaviour of its own.
/// </summary>
public abstract class AbstractIntKeyCacheManager<T> : AbstractCacheManager<int, T>
{
}
