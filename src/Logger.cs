using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;


public class Logger {
	/// <summary>
	/// logs only if in the editor
	/// </summary>
	[Conditional( "DEBUG_LEVEL_LOG" )]
	[Conditional( "DEBUG_LEVEL_WARN" )]
	[Conditional( "DEBUG_LEVEL_ERROR" )]
	public static void log( object format, params object[] paramList ) {
		#if UNITY_EDITOR
		if( format is string )
			Debug.Log( string.Format( format as string, paramList ) );
		else
			Debug.Log( format );
		#endif
	}


	[Conditional( "DEBUG_LEVEL_WARN" )]
	[Conditional( "DEBUG_LEVEL_ERROR" )]
	public static void warn( object format, params object[] paramList ) {
		if( format is string )
			Debug.LogWarning( string.Format( format as string, paramList ) );
		else
			Debug.LogWarning( format );
	}


	[Conditional( "DEBUG_LEVEL_ERROR" )]
	public static void error( object format, params object[] paramList ) {
		if( format is string )
			Debug.LogError( string.Format( format as string, paramList ) );
		else
			Debug.LogError( format );
	}


	/// <summary>
	/// debug.assert wrapper that is conditional on the DEBUG_LEVEL_LOG being defined
	/// </summary>
	/// <param name="condition">Condition.</param>
	[Conditional( "UNITY_EDITOR" ), Conditional( "DEBUG_LEVEL_LOG" )]
	public static void assert( bool condition ) {
		Logger.assert( condition, string.Empty, true );
	}


	/// <summary>
	/// debug.assertWithMessage wrapper that is conditional on the DEBUG_LEVEL_LOG being defined
	/// </summary>
	/// <param name="condition">Condition.</param>
	/// <param name="assertString">Assert string.</param>
	[Conditional( "UNITY_EDITOR" ), Conditional( "DEBUG_LEVEL_LOG" )]
	public static void assert( bool condition, string assertString ) {
		Logger.assert( condition, assertString, false );
	}


	/// <summary>
	/// debug.assertWithMessage wrapper that is conditional on the DEBUG_LEVEL_LOG being defined
	/// </summary>
	/// <param name="condition">Condition.</param>
	/// <param name="assertString">Assert string.</param>
	/// <param name="pauseOnFail">If set to <c>true</c> pause on fail.</param>
	[Conditional( "UNITY_EDITOR" ), Conditional( "DEBUG_LEVEL_LOG" )]
	public static void assert( bool condition, string assertString, bool pauseOnFail ) {
		if( !condition ) {
			Debug.LogError( "assert failed! " + assertString );
			if( pauseOnFail )
				UnityEngine.Debug.Break();
		}
	}
}
