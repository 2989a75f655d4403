/*
 * Wraps one System.Text.StringBuilder and forwards every property and method to it. Each member
 * first checks the wrapped builder for null, and when that check fails it returns a default
 * instead of throwing: 0 for sizes, false for Equals, '\0' for the indexer, null for ToString, and
 * the null field itself for the editing calls. The editing calls return the wrapped StringBuilder,
 * not this wrapper, so chained calls still edit the same buffer and show up in this wrapper's
 * ToString. Argument checks, formatting and exceptions all come from StringBuilder itself.
 */
using System;

namespace System.Text
{
    /// <summary>
    /// 可以不需要再new StringBuilder，加上判空处理，避免出现NullRefernce异常
    /// </summary>
    public class StringBuilderEx
    {
        /// <summary>
        /// The single buffer behind the wrapper. Each constructor creates it and no member
        /// reassigns it. Outside code reaches it directly only through the StringBuilder references
        /// that Append, Insert, Remove and Replace return.
        /// </summary>
        private StringBuilder mStrBuilder;

        public StringBuilderEx()
        {
            // Starts empty with the StringBuilder default capacity.
            mStrBuilder = new StringBuilder();
        }

        public StringBuilderEx(int capacity)
        {
            // capacity only sets the initial buffer size; the builder still grows past it up to
            // MaxCapacity, and a negative value makes StringBuilder throw
            // ArgumentOutOfRangeException.
            mStrBuilder = new StringBuilder(capacity);
        }

        public StringBuilderEx(string value)
        {
            // A null value gives an empty builder rather than an exception, because StringBuilder
            // treats null as an empty string here.
            mStrBuilder = new StringBuilder(value);
        }

        public StringBuilderEx(int capacity, int maxCapacity)
        {
            // maxCapacity caps growth: an append that would push Length past it throws
            // ArgumentOutOfRangeException, and capacity must not be larger than maxCapacity.
            mStrBuilder = new StringBuilder(capacity, maxCapacity);
        }

        public StringBuilderEx(string value, int capacity)
        {
            // Starts with a copy of value and reserves at least capacity characters, e.g. ("ab",
            // 16) gives Length 2 with room for 16.
            mStrBuilder = new StringBuilder(value, capacity);
        }

        public StringBuilderEx(string value, int startIndex, int length, int capacity)
        {
            // Copies only the length characters of value that start at startIndex, e.g. ("abcdef",
            // 1, 3, 16) starts the builder as "bcd"; indices outside value make StringBuilder
            // throw.
            mStrBuilder = new StringBuilder(value, startIndex, length, capacity);
        }


        //
        // 摘要:
        //     获取或设置此实例的最大容量。
        //
        // 返回结果:
        //     对象的可变字符串，该字符串可以包含此实例中定义的字符数。
        //
        // 异常:
        //   T:System.ArgumentOutOfRangeException:
        //     对容量的设置小于此实例的当前长度。- 或 -System.Text.StringBuilder.Capacity 小于零或大于 System.Text.StringBuilder.MaxCapacity。
        public int Capacity 
        {
            get
            {
                // Capacity is the allocated buffer size, always at least Length, not the number of
                // characters held.
                if (null != mStrBuilder)
                return mStrBuilder.Capacity;
                else return 0;
            }
            set
            {
                // Raising Capacity only preallocates space; the text and Length stay the same.
                if (null != mStrBuilder)
                    mStrBuilder.Capacity = value;
            }
        }
        //
        // 摘要:
        //     获取或设置此实例中的字符长度。
        //
        // 返回结果:
        //     当前对象的长度。
        //
        // 异常:
        //   T:System.ArgumentOutOfRangeException:
        //     对长度的设置小于零或大于 System.Text.StringBuilder.MaxCapacity。
        public int Length
        {
            get
            {
                if (null != mStrBuilder)
                return mStrBuilder.Length;
                else return 0;
            }
            set
            {
                // Setting Length truncates or pads: 0 clears the builder, and raising it from 3 to
                // 5 adds two '\0' characters at the end.
                if (null != mStrBuilder)
                    mStrBuilder.Length = value;

            }
        }
        //
        // 摘要:
        //     获取此实例的最大容量。
        //
        // 返回结果:
        //     最大容量，它可以包含在当前的字符串中。
        public int MaxCapacity
        {
            get
            {
                // MaxCapacity is fixed when the builder is created; it is int.MaxValue unless the
                // (capacity, maxCapacity) constructor set a smaller limit.
                if (null != mStrBuilder)
                    return mStrBuilder.MaxCapacity;
                else return 0;
            }
        }
        //
        // 摘要:
        //     获取或设置指定字符位置处的字符。
        //
        // 参数:
        //   index:
        //     此实例中的位置。
        //
        // 返回结果:
        //     指定位置处的 Unicode 字符。
        //
        // 异常:
        //   T:System.IndexOutOfRangeException:
        //     System.Text.StringBuilder.Length 的小于零或大于等于给定的值。
        public char this[int index]
        {
            get
            {
                // Reads pass any index straight to StringBuilder, so an index out of range throws
                // here, unlike the setter.
                if(null != mStrBuilder)
                    return mStrBuilder[index];
                else return '\0';
            }
            set
            {
                // Writes outside 0..Length-1 are dropped without error, so assigning past the end
                // never extends the text; Append or Length do that.
                if (null != mStrBuilder && 
                    mStrBuilder.Length > index && 
                    index >= 0 )
                mStrBuilder[index] = value;
            }
        }

        //
        // 摘要:
        //     追加指定布尔值的字符串表示形式到此实例。
        public StringBuilder Append(bool value)
        {
            // As with every Append below, the result is the wrapped builder itself, so
            // sb.Append(x).Append(y) adds both to this wrapper's text; true appends "True".
            if (null != mStrBuilder)
                return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加指定 8 位无符号整数的字符串表示形式到此实例。
        public StringBuilder Append(byte value)
        {
            // A byte appends its decimal digits, e.g. 255 gives "255".
            if (null != mStrBuilder)
                return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将指定实例字符追加到此实例。
        public StringBuilder Append(char value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将指定字符数组中的字符追加到此实例。
        public StringBuilder Append(char[] value)
        {
            // A null array appends nothing; otherwise all of its characters are appended in order.
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加指定十进制数的字符串表示形式到此实例。
        public StringBuilder Append(decimal value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加双精度浮点号的字符串表示形式到此实例。
        public StringBuilder Append(double value)
        {
            // Numbers are formatted with the current culture, so 1.5 can come out as "1,5";
            // XmlFormatter's vector writers use the invariant culture instead.
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加单精度浮点号的字符串表示形式到此实例。
        public StringBuilder Append(float value)
        {
            // Like the double overload, float takes its decimal separator from the current
            // culture.
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加指定 32 位有符号整数的字符串表示形式到此实例。
        public StringBuilder Append(int value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加指定 64 位有符号整数的字符串表示到此实例。
        public StringBuilder Append(long value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加指定对象的字符串表示形式到此实例。
        public StringBuilder Append(object value)
        {
            // A null object appends nothing; any other object adds the text of its ToString().
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加有符号字节的字符串表示形式到此实例。
        public StringBuilder Append(sbyte value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     添加指定的短整型有符号整数的字符串表示到此实例。
        public StringBuilder Append(short value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将指定字符串的副本追加到该此实例之中。
        public StringBuilder Append(string value)
        {
            // A null or empty string leaves the text as it is.
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加的字符串表示到此实例的指定的 32 位无符号整数。
        public StringBuilder Append(uint value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加的字符串表示到此实例的指定的 64 位无符号整数。
        public StringBuilder Append(ulong value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加指定 16 位无符号整数的字符串表示到此实例。
        public StringBuilder Append(ushort value)
        {
            if (null != mStrBuilder)
            return mStrBuilder.Append(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加的字符串表示形式连接到指定的 Unicode 字符此实例中的指定的计数次数。
        public StringBuilder Append(char value, int repeatCount)
        {
            // Appends value repeatCount times, e.g. ('-', 3) adds "---"; 0 adds nothing and a
            // negative count throws ArgumentOutOfRangeException.
            if (null != mStrBuilder)
            return mStrBuilder.Append(value, repeatCount);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加的字符串表示形式连接到指定的字符串此实例中的指定子字符串。
        public StringBuilder Append(char[] value, int startIndex, int charCount)
        {
            // Appends charCount characters of the array starting at startIndex, e.g.
            // ({'a','b','c','d'}, 1, 2) adds "bc"; a range that runs past the end of the array
            // throws.
            if (null != mStrBuilder)
            return mStrBuilder.Append(value, startIndex, charCount);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加指定的起始子字符串的字符串表示形式到此实例。
        public StringBuilder Append(string value, int startIndex, int count)
        {
            // Appends the count characters of value that start at startIndex, e.g. ("abcdef", 2,
            // 3) adds "cde".
            if (null != mStrBuilder)
            return mStrBuilder.Append(value, startIndex, count);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加字的系指定的格式的项目的文本 。
        public StringBuilder AppendFormat(string format, object arg0)
        {
            // Placeholders such as {0} are filled from arg0 using the current culture, e.g.
            // ("id={0}", 7) appends "id=7"; a malformed format string throws FormatException.
            if (null != mStrBuilder)
            return mStrBuilder.AppendFormat(format, arg0);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     附加指定的格式的数组中的项目的文本 。
        public StringBuilder AppendFormat(string format, params object[] args)
        {
            // args fills {0}, {1} and so on by position; a placeholder with no matching argument
            // throws FormatException, e.g. ("{0}-{1}", 1) fails.
            if (null != mStrBuilder)
            return mStrBuilder.AppendFormat(format, args);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加的字符串返回的文本处理 IFormattable 参考实例或任何合法的实现中的一个或多个指定的组件指定的格式化提供程序。
        public StringBuilder AppendFormat(System.IFormatProvider provider, string format, params object[] args)
        {
            // provider controls culture-specific formatting, so passing
            // CultureInfo.InvariantCulture turns 1.5 into "1.5" whatever the machine culture.
            if (null != mStrBuilder)
            return mStrBuilder.AppendFormat(provider, format, args);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     受指定的格式的项目的文本附加到此实例 。
        public StringBuilder AppendFormat(string format, object arg0, object arg1)
        {
            // e.g. ("{0}x{1}", 4, 3) appends "4x3".
            if (null != mStrBuilder)
            return mStrBuilder.AppendFormat(format, arg0, arg1);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加字的指定的格式的三种项目的文本 。
        public StringBuilder AppendFormat(string format, object arg0, object arg1, object arg2)
        {
            if (null != mStrBuilder)
            return mStrBuilder.AppendFormat(format, arg0, arg1, arg2);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     默认行终止符追加到当前的字符串的结尾。
        public StringBuilder AppendLine()
        {
            // The terminator is Environment.NewLine, so it differs between platforms ("\r\n" or
            // "\n").
            if (null != mStrBuilder)
            return mStrBuilder.AppendLine();
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     追加的默认行终止符的字符串副本追加到该此实例。
        public StringBuilder AppendLine(string value)
        {
            // Appends value followed by Environment.NewLine; a null value still adds the line
            // terminator.
            if (null != mStrBuilder)
            return mStrBuilder.AppendLine(value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     复制的子字符串的特定数量的 System.Text.StringBuilder 对象数组中指定的数组的起始的指定的片段。
        //
        // 参数:
        //   sourceIndex:
        //     索引 System.Text.StringBuilder 对象的起始复制。
        //
        //   destination:
        //     此实例的集合。
        //
        //   destinationIndex:
        //     索引 destination 数组中的第一个字符复制到。
        //
        //   count:
        //     数量的字符复制到 destination 的子字符串 System.Text.StringBuilder 对象。
        //
        // 异常:
        //   T:System.ArgumentNullException:
        //     destination 为 null。
        //
        //   T:System.ArgumentOutOfRangeException:
        //     System.Text.StringBuilder.Length - sourceIndex < count- 或- destinationIndex > destination.Length - Count。- 或 -destinationIndex、sourceIndex、 或 count 是负。
        public void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int count)
        {
            // Copies characters out without changing the builder, e.g. with text "hello", (1,
            // dest, 0, 3) writes 'e', 'l', 'l' into dest[0..2].
            if (null != mStrBuilder)
                mStrBuilder.CopyTo(sourceIndex, destination, destinationIndex, count);
        }
        //
        // 摘要:
        //     确保指定的容量的 System.Text.StringBuilder 对象的最小容量值。
        //
        // 参数:
        //   capacity:
        //     容量 设置为。
        //
        // 返回结果:
        //     到 capacity 参数指定的值或当前的值如果当前容量大于值 System.Text.StringBuilder 对象。
        //
        // 异常:
        //   T:System.ArgumentOutOfRangeException:
        //     System.Text.StringBuilder.MaxCapacity 小于容量。
        public int EnsureCapacity(int capacity)
        {
            // Only grows the buffer and never shrinks it; it returns the resulting Capacity, which
            // can be larger than the value requested.
            if (null != mStrBuilder)
                return mStrBuilder.EnsureCapacity(capacity);
            else return 0;
        }
        //
        // 摘要:
        //     返回一个值，该值指示的指定的 System.Text.StringBuilder 是否它具有与此实例相同的值。
        public bool Equals(StringBuilder sb)
        {
            // This overload binds only for a StringBuilder argument. Comparing two StringBuilderEx
            // instances calls the inherited object.Equals, which compares references. The
            // comparison itself is done by StringBuilder.Equals on the wrapped builder.
            if (null != mStrBuilder)
                return mStrBuilder.Equals(sb);
            else return false;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Boolean。
        public StringBuilder Insert(int index, bool value)
        {
            // index may run from 0 to Length inclusive, so Insert(Length, x) acts like Append, and
            // any index outside that range throws ArgumentOutOfRangeException; the same holds for
            // every Insert overload below.
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Byte。
        public StringBuilder Insert(int index, byte value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Char。
        public StringBuilder Insert(int index, char value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Char[]。
        public StringBuilder Insert(int index, char[] value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Decimal。
        public StringBuilder Insert(int index, decimal value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Double。
        public StringBuilder Insert(int index, double value)
        {
            // The inserted number is formatted with the current culture, as in Append.
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Single。
        public StringBuilder Insert(int index, float value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Int32。
        public StringBuilder Insert(int index, int value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Int64。
        public StringBuilder Insert(int index, long value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象。
        public StringBuilder Insert(int index, object value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 SByte。
        public StringBuilder Insert(int index, sbyte value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 Int16。
        public StringBuilder Insert(int index, short value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     在此实例中指定的索引位置插入字符串。
        public StringBuilder Insert(int index, string value)
        {
            // e.g. inserting "X" at 1 into "abc" gives "aXbc".
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 UInt32。
        public StringBuilder Insert(int index, uint value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 UInt64。
        public StringBuilder Insert(int index, ulong value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示到此实例中的指定位置的对象 UInt16。
        public StringBuilder Insert(int index, ushort value)
        {
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将指定的字符串此实例中的指定的索引位置插入指定次数。
        public StringBuilder Insert(int index, string value, int count)
        {
            // Inserts count copies of value, e.g. (0, "ab", 2) on "c" gives "ababc"; count 0
            // inserts nothing and a negative count throws.
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value, count);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将字符串或字符串的表示子字符串此实例中的指定索引位置处的数组。
        public StringBuilder Insert(int index, char[] value, int startIndex, int charCount)
        {
            // Inserts charCount characters of the array starting at startIndex, e.g. (0,
            // {'x','y','z'}, 1, 2) on "a" gives "yza".
            if (null != mStrBuilder)
                return mStrBuilder.Insert(index, value, startIndex, charCount);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     删除的字符，该字符从当前实例中的指定位置开始和当前实例的指定长度。
        public StringBuilder Remove(int startIndex, int length)
        {
            // Deletes length characters starting at startIndex, e.g. (1, 2) on "abcdef" leaves
            // "adef"; a range that runs past Length throws ArgumentOutOfRangeException.
            if (null != mStrBuilder)
                return mStrBuilder.Remove(startIndex, length);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将 System.Text.StringBuilder 对象中的指定字符替换为其他指定字符。
        //
        // 参数:
        //   oldChar:
        //     要替换的字符。
        //
        //   newChar:
        //     要替换 oldChar 的字符。
        //
        // 返回结果:
        //     对此实例的引用，其中所有匹配到 oldChar 的字符都被替换为 newChar。
        public StringBuilder Replace(char oldChar, char newChar)
        {
            // Changes every oldChar in the whole text, e.g. ('a', 'o') on "banana" gives "bonono".
            if (null != mStrBuilder)
                return mStrBuilder.Replace(oldChar, newChar);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将此实例中的指定字符串的所有匹配项替换为其他指定字符串。
        //
        // 参数:
        //   oldValue:
        //     要被替换的字符串。
        //
        //   newValue:
        //     要替换的字符串。
        //
        // 返回结果:
        //     对此实例的引用，其中所有匹配到 oldValue 的字符串都被替换为 newValue。
        //
        // 异常:
        //   T:System.ArgumentNullException:
        //     oldValue 为 null。
        public StringBuilder Replace(string oldValue, string newValue)
        {
            // A null or empty newValue removes each match, e.g. ("na", null) on "banana" gives
            // "ba"; an empty oldValue throws ArgumentException.
            if (null != mStrBuilder)
                return mStrBuilder.Replace(oldValue, newValue);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将此实例中的指定索引位置的子字符串内的指定字符的所有匹配项替换为其他指定字符。
        //
        // 参数:
        //   oldChar:
        //     要替换的字符。
        //
        //   newChar:
        //     要替换 oldChar 的字符。
        //
        //   startIndex:
        //     从当前实例内替换字符的索引位置。
        //
        //   count:
        //     要检查的子字符串的长度。
        //
        // 返回结果:
        //     对此实例的引用，此实例中从 startIndex 开始、长度为 count 并且所有匹配到 oldChar 的字符都已被替换为 newChar。
        //
        // 异常:
        //   T:System.ArgumentOutOfRangeException:
        //     startIndex 或 startIndex + count 不是此实例中的位置。- 或 -从 startIndex 到 startIndex+count-1 的索引位置超出了当前 StringBuilder 对象的范围。- 或 -startIndex 或者 count 是负。
        public StringBuilder Replace(char oldChar, char newChar, int startIndex, int count)
        {
            // Only characters inside the window that starts at startIndex and spans count
            // characters change, e.g. ('a', 'o', 0, 3) on "banana" gives "bonana".
            if (null != mStrBuilder)
                return mStrBuilder.Replace(oldChar, newChar, startIndex, count);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将此实例中的指定索引位置的子字符串内的指定字符串的所有匹配项替换为其他指定字符串。
        //
        // 参数:
        //   oldValue:
        //     要被替换的字符串。
        //
        //   newValue:
        //     要替换的字符串；或者 null。
        //
        //   startIndex:
        //     从当前实例内替换字符串的索引位置。
        //
        //   count:
        //     要检查的子字符串的长度。
        //
        // 返回结果:
        //     对此实例的引用，此实例中从 startIndex 开始、长度为 count 并且所有匹配到 oldValue 的字符串都已替换为 newValue。
        //
        // 异常:
        //   T:System.ArgumentNullException:
        //     oldValue 为 null。
        //
        //   T:System.ArgumentOutOfRangeException:
        //     startIndex 或 startIndex + count 不是此实例中的位置。- 或 -从 startIndex 到 startIndex+count 的索引位置超出了当前 StringBuilder 对象的范围。- 或 -startIndex 或者 count 是负。
        public StringBuilder Replace(string oldValue, string newValue, int startIndex, int count)
        {
            // Only matches that lie wholly inside the window are replaced, e.g. ("an", "AN", 0, 3)
            // on "banana" gives "bANana" because the window is "ban".
            if (null != mStrBuilder)
                return mStrBuilder.Replace(oldValue, newValue, startIndex, count);
            else return mStrBuilder;
        }
        //
        // 摘要:
        //     将在该实例当前值转换为 System.String 对象的字符串表示形式。
        //
        // 返回结果:
        //     其值的字符串，其值为当前的此实例。
        public override string ToString()
        {
            // Each call builds a new string from the current text, so later appends do not change
            // strings already returned.
            if (null != mStrBuilder)
                return mStrBuilder.ToString();
            else return null;
        }
        //
        // 摘要:
        //     将为此实例中指定的子字符串转换为其他 System.String 对象的 System.String 对象的字符串表示形式。
        //
        // 参数:
        //   startIndex:
        //     System.Text.StringBuilder 对象中子字符串的起始位置。
        //
        //   length:
        //     子字符串的长度。
        //
        // 返回结果:
        //     指定此实例的值的子字符串的字符串。
        //
        // 异常:
        //   T:System.ArgumentOutOfRangeException:
        //     startIndex 的值小于零。- 或 -length 的值小于零。- 或 -startIndex + length 比该实例的长度更大。
        public string ToString(int startIndex, int length)
        {
            // e.g. (2, 3) on "abcdef" returns "cde".
            if (null != mStrBuilder)
                return mStrBuilder.ToString(startIndex, length);
            else return null;
        }
    }
}
