/*
 * Static helpers and extension methods shared across the game: editor-only assertions, tk2d text
 * measuring and wrapping, tolerant float comparison, open-interval checks, reflection searches,
 * array concatenation, boxed-number type checks and mapping a position from one camera's view to
 * another's. The text helpers work as a pair: CreateCharactersLengthDictionary builds a width
 * table once from a text mesh, and FormatTk2dText sums widths from that table for every character
 * it scans. Apart from constants and two readonly characters, no state is shared between members.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Reflection;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public static class Util
{
    /// <summary>
    /// Default tolerance for Aproximate and Compare: numbers closer than 0.001 count as equal.
    /// </summary>
    private const float EPSILON = 0.001f;

    private const string LOWER_CASE_NORMAL_CHARACTERS = "abcdefghijklmnopqrstuvwxyz";
    private const string UPPER_CASE_NORMAL_CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private const string LOWER_CASE_ACCENTUADED_CHARACTERS = "àáâãçéêíóôõ";
    private const string UPPER_CASE_ACCENTUADED_CHARACTERS = "ÀÁÂÃÇÉÊÍÓÔÕ";
    private const string SPACE_ACCENTS_SYMBOLS_AND_MARKS = " !'(),-.:;?";
    private const string NUMBERS = "0123456789";
    /// <summary>
    /// The set of characters measured by CreateCharactersLengthDictionary; any other character
    /// passed to FormatTk2dText adds no width and only logs a warning.
    /// </summary>
    private const string CHARACTERS_STRING = LOWER_CASE_NORMAL_CHARACTERS + UPPER_CASE_NORMAL_CHARACTERS + LOWER_CASE_ACCENTUADED_CHARACTERS + UPPER_CASE_ACCENTUADED_CHARACTERS + SPACE_ACCENTS_SYMBOLS_AND_MARKS + NUMBERS;

    /// <summary>
    /// Parsed from one-character strings; used as the break point and the line separator when
    /// rewrapping text.
    /// </summary>
    private static readonly char BLANK = char.Parse(" ");
    private static readonly char NEWLINE = char.Parse("\n");

    #region Unity methods
    /// <summary>
    /// With this attribute, calls and their argument expressions are left out of builds where
    /// UNITY_EDITOR is not defined, so the check costs nothing outside the editor.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    public static void AssertTrue(bool condition, string msg)
    {
        if (!condition)
        {
            Debug.Break();
            // StackTrace(1) skips this method's own frame so the trace starts at the caller;
            // Debug.Break pauses the editor before the exception unwinds.
            throw new InvalidOperationException("Assert failed: " + msg + "\n" + new StackTrace(1).ToString());
        }
    }

    /// <summary>
    /// Measures each allowed character on its own and stores the x extent of its mesh, so later
    /// wrapping sums stored widths without querying the mesh again.
    /// </summary>
    public static Dictionary<char, float> CreateCharactersLengthDictionary(tk2dTextMesh textMesh)
    {
        Dictionary<char, float> charactersLength = new Dictionary<char, float>();
        CHARACTERS_STRING.ForEach((c) =>
        {
            charactersLength[c] = textMesh.GetMeshDimensionsForString(c.ToString()).x;
        });
        return charactersLength;
    }

    /// <summary>
    /// Returns text with some spaces turned into newlines so that a line's summed character widths
    /// stay within maxLineLength wherever a space allows it.
    /// </summary>
    public static string FormatTk2dText(tk2dTextMesh textMesh, float maxLineLength, string text, Dictionary<char, float> charactersLength)
    {
        int i = 0;
        float lineLength = 0;
        int nLines = 1;

        while (i < text.Length)
        {
            // A newline already in the text restarts the width count.
            if (text[i] == NEWLINE)
            {
                lineLength = 0;
                nLines++;
            }
            else if(charactersLength.ContainsKey(text[i]))
                lineLength += charactersLength[text[i]];
            else
                Debug.LogWarning("Length not found for the character: " + text[i]);

            // Example with every width 2 and a maximum of 10: in "ab cdef" the width first passes
            // 10 at "e" (12), the walk back stops on the space at index 2, the text becomes
            // "ab\ncdef", and scanning resumes at "c" with the width measured again from zero.
            if (lineLength > maxLineLength)
            {
                // The walk back stops at the line's start; a line with no space runs on to its
                // first space.
                int overflow = i;
                while (i > 0 && text[i - 1] != NEWLINE && text[i] != BLANK)
                {
                    i--;
                }
                // Not landing on a space means the walk reached the line start, so scanning
                // resumes at the overflowing character and the width stays over the limit.
                if (text[i] != BLANK)
                {
                    i = overflow;
                }
                else
                {
                    // The space is replaced in place, so the string length is unchanged and
                    // earlier indices stay valid.
                    text = text.Substring(0, i) + NEWLINE + text.Substring(i + 1, text.Length - i - 1);
                    lineLength = 0;
                    nLines++;
                }
            }
            // After a break, i points at the inserted newline, so this step moves on to the first
            // character of the new line.
            i++;
        }
        return text;
    }

    public static bool CheckNonNull(params object[] gameObjs)
    {
        // True only when no argument is null.
        return gameObjs.TrueForAll((obj) => obj != null);
    }
    #endregion

    #region Aproximacao de floating points
    public static bool Aproximate(this float num1, float num2, float precision = EPSILON)
    {
        // Strict comparison: a difference exactly equal to precision is not counted as
        // approximate.
        return Mathf.Abs(num1 - num2) < precision;
    }

    public static int Compare(this float num1, float num2, float precision = EPSILON)
    {
        float diff = num1 - num2;
        if (Mathf.Abs(diff) < precision)
        {
            return 0;
        }
        // Example: 1.0005 against 1.0 gives 0 because the difference is below 0.001, while 1.01
        // against 1.0 gives 1 from the sign of the difference.
        return (int)Mathf.Sign(diff);
    }
    #endregion

	#region Intervalos
	public static bool Between(this int value, int lesser, int greater)
	{
		// Compares twice the value with the sum of the bounds, so the bounds may come in either
		// order. Example: value 5 with 2 and 8 gives |10 - 10| = 0 < 6, true; value 2 gives |4 -
		// 10| = 6, not below 6, so the bounds themselves are excluded.
		return Math.Abs((value << 1) - (greater + lesser)) < Math.Abs(greater - lesser);
	}

	public static bool Between(this float value, float lesser, float greater)
	{
		// Same midpoint test as the int version, doubling by multiplication instead of a shift.
		return Mathf.Abs((2.0f * value) - (greater+lesser)) < Mathf.Abs(greater - lesser);
	}
	#endregion
    #region Utils for Transforms
    public static IEnumerable<Transform> GetChildren(this Transform parent)
    {
        // childCount is read now, but GetChild runs only as the result is enumerated.
        return Enumerable.Range(0, parent.childCount).Select((idx) => parent.GetChild(idx));
    }
    #endregion

    #region Alias methods
    public static T GetComponent<T>(this Component component, bool force) where T : Component
    {
        // Forwards to Unity's GetComponent, which yields null when no component of type T is on
        // the object.
        return component.GetComponent<T>();
    }

    public static T GetComponent<T>(this GameObject gameObject, bool force) where T : Component
    {
        return gameObject.GetComponent<T>();
    }
    #endregion

    #region Reflection
    public static IEnumerable<Type> GetSubclasses<T>(bool concreteOnly)
    {
        return GetSubclasses(typeof(T), concreteOnly);
    }

    public static IEnumerable<Type> GetSubclasses(this Type parent, bool concreteOnly)
    {
        // Scans only the assembly that defines parent; IsSubclassOf excludes parent itself and
        // mere interface implementers, and concreteOnly also drops abstract types and interfaces.
        return Assembly.GetAssembly(parent).GetTypes().Where((type) => concreteOnly ? (!type.IsAbstract && !type.IsInterface && type.IsSubclassOf(parent)) : type.IsSubclassOf(parent));
    }

    public static IEnumerable<Type> GetImplementing<T>(bool concreteOnly)
    {
        return GetImplementing(typeof(T), concreteOnly);
    }

    public static IEnumerable<Type> GetImplementing(this Type parentInterface, bool concreteOnly)
    {
        // GetInterfaces includes interfaces inherited through base types and other interfaces, so
        // indirect implementers are found too, again only within the interface's own assembly.
        return Assembly.GetAssembly(parentInterface).GetTypes().Where((type) => concreteOnly ? (!type.IsAbstract && !type.IsInterface && type.GetInterfaces().Contains(parentInterface)) : (type.GetInterfaces().Contains(parentInterface)));
    }
    #endregion

    /// <summary>
    /// Copies in argument order, each array starting at the summed length of those before it.
    /// Example: lengths 2 and 3 give a length 5 result with second starting at index 2.
    /// </summary>
    public static T[] Merge<T>(T[] first, T[] second)
    {
        T[] result = new T[first.Length + second.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);

        return result;
    }

    public static T[] Merge<T>(T[] first, T[] second, T[] third)
    {
        T[] result = new T[first.Length + second.Length + third.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);
        third.CopyTo(result, first.Length + second.Length);

        return result;
    }

    public static T[] Merge<T>(T[] first, T[] second, T[] third, T[] fourth)
    {
        T[] result = new T[first.Length + second.Length + third.Length + fourth.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);
        third.CopyTo(result, first.Length + second.Length);
        fourth.CopyTo(result, first.Length + second.Length + third.Length);

        return result;
    }

    public static T[] Merge<T>(T[] first, T[] second, T[] third, T[] fourth, T[] fifth)
    {
        T[] result = new T[first.Length + second.Length + third.Length + fourth.Length + fifth.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);
        third.CopyTo(result, first.Length + second.Length);
        fourth.CopyTo(result, first.Length + second.Length + third.Length);
        fifth.CopyTo(result, first.Length + second.Length + third.Length + fourth.Length);

        return result;
    }


    /// <summary>
    /// Returns value unchanged; the constraints admit only value types carrying the comparison,
    /// formatting and conversion interfaces of the built-in numbers.
    /// </summary>
    public static TNumber Get<TNumber>(TNumber value) where TNumber: struct,
        IComparable, IFormattable, // Note: The runtime system always considers value types to be sealed.
        IConvertible, IComparable<TNumber>, IEquatable<TNumber>
    {
        return value;
    }

    public static TEnum Get<TEnum>(ValueType value) where TEnum : struct, IComparable, IFormattable, IConvertible // Note: The runtime system always considers value types to be sealed.
    {
        // Unboxes directly with no numeric conversion, so a boxed long passed for an int-based
        // enum throws InvalidCastException.
        return (TEnum) (object) value;
    }

    public static bool IsNumeric(this ValueType value)
    {
        return value is byte || value is int || value is long || value is sbyte || value is ushort || value is uint || value is ulong || value is decimal || value is double || value is float;
    }

    public static bool IsFloat(this ValueType value)
    {
        // Counts decimal along with the binary floating-point types.
        return value is decimal || value is double || value is float;
    }

    public static bool IsInteger(this ValueType value)
    {
        return value is byte || value is int || value is long || value is sbyte || value is ushort || value is uint || value is ulong;
    }

    public static void Repeat(int times, Action action)
    {
        // Post-decrement gives exactly times calls when positive, for example 3 calls for 3; zero
        // or a negative count makes none.
        while (times-- > 0)
        {
            action();
        }
    }

    public static object GetDefault(this Type type)
    {
        if (type == null) { throw new ArgumentNullException("type"); }
        // Value types get a boxed, zero-filled instance from Activator.CreateInstance; reference
        // types get null.
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    public static void TransportObject(GameObject obj, Vector3 fromPosition, Camera fromCamera, Camera toCamera, float cameraDistance = 15.0f)
    {
        obj.transform.position = TransportPosition(fromPosition, fromCamera, toCamera, cameraDistance);
    }

    public static Vector3 TransportPosition(Vector3 fromPosition, Camera fromCamera, Camera toCamera, float cameraDistance = 15.0f)
    {
        // Maps through viewport coordinates so the result sits at the same relative screen spot in
        // toCamera; x and y come from projecting at the source point's depth, then z is set to
        // toCamera's z plus cameraDistance, 15 by default.
        Vector3 tmpPos = fromCamera.WorldToViewportPoint(fromPosition);
        Vector3 tmp2 = toCamera.ViewportToWorldPoint(tmpPos);
        Vector3 priorityPosition = new Vector3(tmp2.x, tmp2.y, toCamera.gameObject.transform.position.z + cameraDistance);

        return priorityPosition;
    }
}
