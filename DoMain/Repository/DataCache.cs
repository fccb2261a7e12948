using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;


namespace DoMain.Repository
{
	/// <summary>
	/// 缓存类管理
	/// </summary>
    public static class DataCache
	{


		/// <summary>
		///  移除指定数据缓存
		/// </summary>
		/// <param name="CacheKey"></param>
		public static void DeleteCache(string CacheKey)
		{
			// Removing a key that is absent does nothing.
			System.Web.HttpRuntime.Cache.Remove(CacheKey);
		}

		/// <summary>
		/// 检测key是否存在
		/// </summary>
		/// <param name="keyname"></param>
		/// <returns></returns>
		public static bool Exists(string keyname)
		{
			// A stored null cannot be told apart from a missing key; the SetCache overloads never
			// store null.
			if (System.Web.HttpRuntime.Cache[keyname] != null)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 获取缓存
		/// </summary>
		/// <param name="CacheKey"></param>
		/// <returns></returns>
		public static object GetCache(string CacheKey)
		{
			// Between Exists and this read the entry can expire, so callers checking Exists first
			// may still get null.
			System.Web.Caching.Cache objCache = System.Web.HttpRuntime.Cache;

			return objCache[CacheKey];

		}

		/// <summary>
		/// 设置默认缓存
		/// </summary>
		/// <param name="CacheKey"></param>
		/// <param name="objObject"></param>
		public static void SetCache(string CacheKey, object objObject)
		{
			System.Web.Caching.Cache objCache = System.Web.HttpRuntime.Cache;
			// A null value is ignored, leaving any old entry under the key in place.
			if (objObject != null)
			{
				objCache.Insert(CacheKey, objObject);
			}

		}
      

		/// <summary>
		/// 设置数据缓存
		/// </summary>
		/// <param name="CacheKey">缓存key</param>
		/// <param name="objObject">缓存数据</param>
		/// <param name="absoluteExpiration">绝对过期</param>
		/// <param name="slidingExpiration">相对过期</param>
		public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
		{
			System.Web.Caching.Cache objCache = System.Web.HttpRuntime.Cache;
			if (objObject != null)
			{

				// ASP.NET rejects setting both an absolute and a sliding expiration; callers here
				// pass NoAbsoluteExpiration with a sliding span.
				objCache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
			}

		}

		/// <summary>
		/// 设置数据缓存
		/// </summary>
		/// <param name="CacheKey">缓存key</param>
		/// <param name="objObject">缓存数据</param>
		/// <param name="seconds">缓存秒数</param>
		/// <param name="slidingExpiration">相对过期</param> 
		public static void SetCacheSecond(string CacheKey, object objObject, int seconds, TimeSpan slidingExpiration)
		{
			// A null value is ignored like in the other setters; a nonzero slidingExpiration
			// is used in place of the absolute expiration, since both cannot be set.
			if (objObject == null)
				return;
			DateTime absoluteExpiration = slidingExpiration == System.Web.Caching.Cache.NoSlidingExpiration ? DateTime.Now.AddSeconds(seconds) : System.Web.Caching.Cache.NoAbsoluteExpiration;
			System.Web.Caching.Cache objCache = System.Web.HttpRuntime.Cache;
			objCache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
		}

		/// <summary>
		/// 设置数据缓存文件依赖
		/// </summary>
		/// <param name="CacheKey"></param>
		/// <param name="objObject"></param>
		/// <param name="depfilename">依赖文件名称</param>
		public static void SetCacheDepFile(string CacheKey, object objObject, string depfilename)
		{

			// The entry is dropped when the file changes.
			CacheDependency dep = new CacheDependency(depfilename);
			Cache cache = System.Web.HttpRuntime.Cache;
			cache.Insert(CacheKey, objObject, dep, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, CacheItemPriority.Normal, null);

		}


	

	}

}
