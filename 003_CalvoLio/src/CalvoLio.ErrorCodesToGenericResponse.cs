/// <summary>
/// Класс, содержащий методы сериализации/десериализации пакетов
/// </summary>
public sealed partial class CalvoLio : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Converts a bare int32 read from the stream into an ErrorCodes member by comparing it against
    /// a fixed table of wire numbers. Because the comparisons are explicit, the numbers accepted on
    /// the wire are exactly the literals below, whatever numeric values the enum members carry
    /// themselves. The same table is repeated inline in Write(ErrorResponse) and
    /// Read(ErrorResponse), so adding or renumbering a member means editing all three in step, or
    /// one side will throw on a value the other side produces.
    /// </summary>
    private static global::com.belvora.net.proto.ErrorCodes Read(global::com.belvora.net.proto.ErrorCodes obj, global::ProtoBuf.ProtoReader source)
    {
        // Starts from the enum's default so the variable is definitely assigned on the path that
        // calls ThrowEnumException; that branch throws, so this default is never returned for an
        // unknown number.
        global::com.belvora.net.proto.ErrorCodes result = default;
        // Reads only the value and no field header, so the reader must already be positioned on a
        // varint field whose header a caller has consumed.
        int num = source.ReadInt32();
        if (num == 1100)
        {
            // 1100 is the only accepted number below 2100; any other value under 2100, including
            // zero and negatives, reaches the final else and is rejected.
            result = global::com.belvora.net.proto.ErrorCodes.GENERAL_SERVER_ERROR;
        }
        else if (num == 2100)
        {
            // 2100 to 2110 form one consecutive block of eleven values; for example an input of
            // 2103 skips the first four tests and yields NOT_LOGGED_IN.
            result = global::com.belvora.net.proto.ErrorCodes.UNKNOWN_FORMAT;
        }
        else if (num == 2101)
        {
            result = global::com.belvora.net.proto.ErrorCodes.AUTHENTICATION_ERROR;
        }
        else if (num == 2102)
        {
            result = global::com.belvora.net.proto.ErrorCodes.NO_VALID_SAS;
        }
        else if (num == 2103)
        {
            result = global::com.belvora.net.proto.ErrorCodes.NOT_LOGGED_IN;
        }
        else if (num == 2104)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ALREADY_REGISTERED;
        }
        else if (num == 2105)
        {
            result = global::com.belvora.net.proto.ErrorCodes.UNKNOWN_MESSAGE_ID;
        }
        else if (num == 2106)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REFERENCE_NOT_FOUND;
        }
        else if (num == 2107)
        {
            result = global::com.belvora.net.proto.ErrorCodes.PLAYER_ALREADY_DELETED;
        }
        else if (num == 2108)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REGISTRATION_NOT_ALLOWED_AT_THIS_TIME;
        }
        else if (num == 2109)
        {
            result = global::com.belvora.net.proto.ErrorCodes.SAS_EXPIRED;
        }
        else if (num == 2110)
        {
            result = global::com.belvora.net.proto.ErrorCodes.VERSION_MISMATCH;
        }
        else if (num == 2200)
        {
            // The 2200 block is not consecutive: there is no branch for 2203, so a stream carrying
            // 2203 is rejected in the same way as any unlisted number.
            result = global::com.belvora.net.proto.ErrorCodes.VALIDATION_ERROR;
        }
        else if (num == 2201)
        {
            result = global::com.belvora.net.proto.ErrorCodes.MAX_CHARACTER_LIMIT;
        }
        else if (num == 2202)
        {
            result = global::com.belvora.net.proto.ErrorCodes.MAX_CREATION_QUEUE_LIMIT;
        }
        else if (num == 2204)
        {
            result = global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_CHARACTER;
        }
        else if (num == 2205)
        {
            result = global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_ITEM;
        }
        else if (num == 2206)
        {
            result = global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_ITEMACTION;
        }
        else if (num == 2207)
        {
            result = global::com.belvora.net.proto.ErrorCodes.CAP_REACHED;
        }
        else if (num == 2208)
        {
            result = global::com.belvora.net.proto.ErrorCodes.INSUFFICIENT_INVENTORY_SPACE;
        }
        else if (num == 2209)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REQUIREMENTS_NOT_MET;
        }
        else if (num == 2210)
        {
            result = global::com.belvora.net.proto.ErrorCodes.LOOT_BOX_ENTITLEMENTS_NOT_FOUND;
        }
        else if (num == 2211)
        {
            result = global::com.belvora.net.proto.ErrorCodes.FAILED_ITEM_USE;
        }
        else if (num == 2212)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GIFTING_DISABLED;
        }
        else if (num == 2213)
        {
            result = global::com.belvora.net.proto.ErrorCodes.SHIPING_LABEL_GENERATION_FAILED;
        }
        else if (num == 2214)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GENERIC_TRANSACTION_FAILED;
        }
        else if (num == 2215)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_ALREADY_USED;
        }
        else if (num == 2216)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_INVALID;
        }
        else if (num == 2217)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_EXPIRED;
        }
        else if (num == 2218)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_UNDERAGE_FOR_REWARDS;
        }
        else if (num == 2219)
        {
            result = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_COOLDOWN_PERIOD_NOT_MET;
        }
        else if (num == 2300)
        {
            // 2300 to 2307 map, in order, to the eight members whose names start with ADMIN_.
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_GENERAL_DATA_STORE_ERROR;
        }
        else if (num == 2301)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_PLAYER_NOT_DELETABLE;
        }
        else if (num == 2302)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_GENERAL_POLICY_ERROR;
        }
        else if (num == 2303)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_PLAYER_NOT_FOUND;
        }
        else if (num == 2304)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_CHARACTER_NOT_FOUND;
        }
        else if (num == 2305)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_UNPROCESSABLE_REQUEST;
        }
        else if (num == 2306)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_NOT_FOUND;
        }
        else if (num == 2307)
        {
            result = global::com.belvora.net.proto.ErrorCodes.ADMIN_SETTING_UPDATE_ERROR;
        }
        else if (num == 3100)
        {
            // 3100 to 3103 are the only accepted values in the 3000 range.
            result = global::com.belvora.net.proto.ErrorCodes.NO_MEMBER_TO_REMOVE;
        }
        else if (num == 3101)
        {
            result = global::com.belvora.net.proto.ErrorCodes.NOT_A_GUILD_MEMBER;
        }
        else if (num == 3102)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GUILD_MEMBERSHIP_ERROR;
        }
        else if (num == 3103)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GUILD_STATUS_ERROR;
        }
        else if (num == 4000)
        {
            // 4000 to 4018 form a consecutive block of nineteen values; 4019 and above fall
            // through to the next test.
            result = global::com.belvora.net.proto.ErrorCodes.CONTROLLER_COMMAND_FAILED;
        }
        else if (num == 4001)
        {
            result = global::com.belvora.net.proto.ErrorCodes.SERVER_FULL;
        }
        else if (num == 4002)
        {
            result = global::com.belvora.net.proto.ErrorCodes.SERVER_JOIN_FULL;
        }
        else if (num == 4003)
        {
            result = global::com.belvora.net.proto.ErrorCodes.CHARACTER_LIMIT_REACHED;
        }
        else if (num == 4004)
        {
            result = global::com.belvora.net.proto.ErrorCodes.CHARACTER_QUEUE_LIMIT_REACHED;
        }
        else if (num == 4005)
        {
            result = global::com.belvora.net.proto.ErrorCodes.SERVER_BOGGED_DOWN;
        }
        else if (num == 4006)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GIFT_SELF_ATTEMPT;
        }
        else if (num == 4007)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GIFT_FRIEND_ONLY;
        }
        else if (num == 4008)
        {
            result = global::com.belvora.net.proto.ErrorCodes.BUG_REPORT_MAX_ATTACHMENTS;
        }
        else if (num == 4009)
        {
            result = global::com.belvora.net.proto.ErrorCodes.BUG_REPORT_INVALID_PARAMETERS;
        }
        else if (num == 4010)
        {
            result = global::com.belvora.net.proto.ErrorCodes.CHARACTER_DELETION_FAILED_NOT_IN_GUILD;
        }
        else if (num == 4011)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GIFTING_VALIDATION_FAILED;
        }
        else if (num == 4012)
        {
            result = global::com.belvora.net.proto.ErrorCodes.GIFTS_SENT_LOG_IS_DISABLED;
        }
        else if (num == 4013)
        {
            result = global::com.belvora.net.proto.ErrorCodes.AFFIXING_TO_SELF_NOT_ALLOWED;
        }
        else if (num == 4014)
        {
            result = global::com.belvora.net.proto.ErrorCodes.AFFIXING_CHAINABLE_AFFIXABLES_NOT_ALLOWED;
        }
        else if (num == 4015)
        {
            result = global::com.belvora.net.proto.ErrorCodes.AFFIXING_ON_NON_CHAINABLE_AFFIXABLES_NOT_ALLOWED;
        }
        else if (num == 4016)
        {
            result = global::com.belvora.net.proto.ErrorCodes.AFFIXEE_MUST_BE_SUBLIMINED;
        }
        else if (num == 4017)
        {
            result = global::com.belvora.net.proto.ErrorCodes.CANNOT_AFFIX_TRAINED;
        }
        else if (num == 4018)
        {
            result = global::com.belvora.net.proto.ErrorCodes.AFFIXING_ENDLESS_CYCLE_NOT_ALLOWED;
        }
        else if (num == 5000)
        {
            // 5000 is the highest accepted number and has no neighbours in the table.
            result = global::com.belvora.net.proto.ErrorCodes.GUILD_UPDATE;
        }
        else
        {
            // Any number not matched above ends here; protobuf-net raises an exception naming the
            // enum type and the offending value, so the caller never sees a partly decoded code.
            source.ThrowEnumException(typeof(global::com.belvora.net.proto.ErrorCodes), num);
        }
        // Reached only when one of the branches matched, so the result is always a member listed
        // in the table.
        return result;
    }
    /// <summary>
    /// Serializes an ErrorResponse as protobuf field 1 (error code as varint) and field 2 (message
    /// as length-delimited string), then any unknown fields kept from an earlier read. Each field
    /// is emitted only when its matching Specified flag is set, so the flags, not the values,
    /// decide what appears on the wire.
    /// </summary>
    private static void Write(global::com.belvora.net.proto.ErrorResponse obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Exact type match is required: an instance of any subclass is rejected before a single
        // byte is written, because this method only knows the fields of ErrorResponse itself.
        if (obj.GetType() != typeof(global::com.belvora.net.proto.ErrorResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::com.belvora.net.proto.ErrorResponse), obj.GetType());

        // When the flag is false, field 1 is omitted entirely even if errorCode holds a
        // non-default value; a reader then leaves its own errorCode untouched.
        if (obj.errorCodeSpecified)
        {
            var val = obj.errorCode;
            // Field 1 with wire type Variant encodes as the single header byte 0x08 ((1 << 3) |
            // 0).
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Mirrors the number table in Read(ErrorCodes) in the opposite direction; each member
            // writes its fixed wire number as a varint. For example SERVER_FULL writes 4001, which
            // encodes as the two bytes 0xA1 0x1F after the 0x08 header.
            var _val1 = val;
            if (_val1 == global::com.belvora.net.proto.ErrorCodes.GENERAL_SERVER_ERROR)
            {
                // 1100 is written with WriteInt32, so every listed wire number is a positive int32
                // and takes two varint bytes on the wire.
                global::ProtoBuf.ProtoWriter.WriteInt32(1100, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.UNKNOWN_FORMAT)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2100, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.AUTHENTICATION_ERROR)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2101, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.NO_VALID_SAS)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2102, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.NOT_LOGGED_IN)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2103, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ALREADY_REGISTERED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2104, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.UNKNOWN_MESSAGE_ID)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2105, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REFERENCE_NOT_FOUND)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2106, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.PLAYER_ALREADY_DELETED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2107, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REGISTRATION_NOT_ALLOWED_AT_THIS_TIME)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2108, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.SAS_EXPIRED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2109, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.VERSION_MISMATCH)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2110, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.VALIDATION_ERROR)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2200, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.MAX_CHARACTER_LIMIT)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2201, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.MAX_CREATION_QUEUE_LIMIT)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2202, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_CHARACTER)
            {
                // Matches the read side: NONEXISTENT_CHARACTER is written as 2204, and nothing in
                // this table produces 2203.
                global::ProtoBuf.ProtoWriter.WriteInt32(2204, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_ITEM)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2205, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_ITEMACTION)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2206, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.CAP_REACHED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2207, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.INSUFFICIENT_INVENTORY_SPACE)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2208, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REQUIREMENTS_NOT_MET)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2209, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.LOOT_BOX_ENTITLEMENTS_NOT_FOUND)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2210, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.FAILED_ITEM_USE)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2211, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GIFTING_DISABLED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2212, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.SHIPING_LABEL_GENERATION_FAILED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2213, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GENERIC_TRANSACTION_FAILED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2214, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_ALREADY_USED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2215, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_INVALID)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2216, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_EXPIRED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2217, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_UNDERAGE_FOR_REWARDS)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2218, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_COOLDOWN_PERIOD_NOT_MET)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2219, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_GENERAL_DATA_STORE_ERROR)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2300, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_PLAYER_NOT_DELETABLE)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2301, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_GENERAL_POLICY_ERROR)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2302, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_PLAYER_NOT_FOUND)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2303, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_CHARACTER_NOT_FOUND)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2304, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_UNPROCESSABLE_REQUEST)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2305, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_NOT_FOUND)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2306, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.ADMIN_SETTING_UPDATE_ERROR)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2307, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.NO_MEMBER_TO_REMOVE)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(3100, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.NOT_A_GUILD_MEMBER)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(3101, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GUILD_MEMBERSHIP_ERROR)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(3102, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GUILD_STATUS_ERROR)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(3103, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.CONTROLLER_COMMAND_FAILED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4000, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.SERVER_FULL)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4001, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.SERVER_JOIN_FULL)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4002, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.CHARACTER_LIMIT_REACHED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4003, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.CHARACTER_QUEUE_LIMIT_REACHED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4004, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.SERVER_BOGGED_DOWN)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4005, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GIFT_SELF_ATTEMPT)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4006, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GIFT_FRIEND_ONLY)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4007, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.BUG_REPORT_MAX_ATTACHMENTS)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4008, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.BUG_REPORT_INVALID_PARAMETERS)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4009, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.CHARACTER_DELETION_FAILED_NOT_IN_GUILD)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4010, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GIFTING_VALIDATION_FAILED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4011, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GIFTS_SENT_LOG_IS_DISABLED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4012, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.AFFIXING_TO_SELF_NOT_ALLOWED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4013, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.AFFIXING_CHAINABLE_AFFIXABLES_NOT_ALLOWED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4014, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.AFFIXING_ON_NON_CHAINABLE_AFFIXABLES_NOT_ALLOWED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4015, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.AFFIXEE_MUST_BE_SUBLIMINED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4016, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.CANNOT_AFFIX_TRAINED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4017, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.AFFIXING_ENDLESS_CYCLE_NOT_ALLOWED)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(4018, writer);
            }
            else if (_val1 == global::com.belvora.net.proto.ErrorCodes.GUILD_UPDATE)
            {
                // GUILD_UPDATE is the last entry; an errorCode holding any value not listed here
                // goes to the fallback that throws through protobuf-net's enum error path.
                global::ProtoBuf.ProtoWriter.WriteInt32(5000, writer);
            }
            else global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);

        }

        // Field 2 is gated twice: the Specified flag must be set and the string must be non-null,
        // so a specified but null message writes nothing at all.
        if (obj.errorMessageSpecified)
        {
            var val = obj.errorMessage;
            if (val != null)
            {
                // Field 2 with wire type String encodes as header byte 0x12 ((2 << 3) | 2),
                // followed by the UTF-8 byte length and the bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        // Writes back fields that an earlier Read stored as extension data, after the known
        // fields; this lets a message with fields this model does not know survive a read-write
        // round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes an ErrorResponse by looping over field headers until ReadFieldHeader returns zero at
    /// the end of the message. Field 1 is decoded through an inline copy of the ErrorCodes table,
    /// field 2 as a string, and every other field is stored as extension data. When a non-null obj
    /// is passed in, decoded fields are merged into it; fields absent from the stream keep their
    /// existing values and flags.
    /// </summary>
    private static global::com.belvora.net.proto.ErrorResponse Read(global::com.belvora.net.proto.ErrorResponse obj, global::ProtoBuf.ProtoReader reader)
    {
        // Holds the field number of the current header; the wire type is tracked inside the reader
        // and used by the Read calls that follow.
        int num;
        // A zero return ends the loop, so an empty message skips the body completely and falls
        // through to the final creation step below.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                // The instance is created lazily, on the first field, and registered with
                // NoteObject before it is filled; the same guard repeats in every branch because
                // any field may be the first one seen.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.ErrorResponse(), reader);
                // Temporary target for the enum mapping, so errorCode is assigned only after the
                // number has been validated.
                var __enumTmp = default(global::com.belvora.net.proto.ErrorCodes);
                // Same table as Read(ErrorCodes), inlined; for example a value of 2208 yields
                // INSUFFICIENT_INVENTORY_SPACE, while 2203 or 0 reaches the throwing branch.
                var _source = reader.ReadInt32();
                if (_source == 1100)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GENERAL_SERVER_ERROR;
                }
                else if (_source == 2100)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.UNKNOWN_FORMAT;
                }
                else if (_source == 2101)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.AUTHENTICATION_ERROR;
                }
                else if (_source == 2102)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.NO_VALID_SAS;
                }
                else if (_source == 2103)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.NOT_LOGGED_IN;
                }
                else if (_source == 2104)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ALREADY_REGISTERED;
                }
                else if (_source == 2105)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.UNKNOWN_MESSAGE_ID;
                }
                else if (_source == 2106)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REFERENCE_NOT_FOUND;
                }
                else if (_source == 2107)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.PLAYER_ALREADY_DELETED;
                }
                else if (_source == 2108)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REGISTRATION_NOT_ALLOWED_AT_THIS_TIME;
                }
                else if (_source == 2109)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.SAS_EXPIRED;
                }
                else if (_source == 2110)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.VERSION_MISMATCH;
                }
                else if (_source == 2200)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.VALIDATION_ERROR;
                }
                else if (_source == 2201)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.MAX_CHARACTER_LIMIT;
                }
                else if (_source == 2202)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.MAX_CREATION_QUEUE_LIMIT;
                }
                else if (_source == 2204)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_CHARACTER;
                }
                else if (_source == 2205)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_ITEM;
                }
                else if (_source == 2206)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.NONEXISTENT_ITEMACTION;
                }
                else if (_source == 2207)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.CAP_REACHED;
                }
                else if (_source == 2208)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.INSUFFICIENT_INVENTORY_SPACE;
                }
                else if (_source == 2209)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REQUIREMENTS_NOT_MET;
                }
                else if (_source == 2210)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.LOOT_BOX_ENTITLEMENTS_NOT_FOUND;
                }
                else if (_source == 2211)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.FAILED_ITEM_USE;
                }
                else if (_source == 2212)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GIFTING_DISABLED;
                }
                else if (_source == 2213)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.SHIPING_LABEL_GENERATION_FAILED;
                }
                else if (_source == 2214)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GENERIC_TRANSACTION_FAILED;
                }
                else if (_source == 2215)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_ALREADY_USED;
                }
                else if (_source == 2216)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_INVALID;
                }
                else if (_source == 2217)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_EXPIRED;
                }
                else if (_source == 2218)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_UNDERAGE_FOR_REWARDS;
                }
                else if (_source == 2219)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.REDEMPTION_CODE_COOLDOWN_PERIOD_NOT_MET;
                }
                else if (_source == 2300)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_GENERAL_DATA_STORE_ERROR;
                }
                else if (_source == 2301)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_PLAYER_NOT_DELETABLE;
                }
                else if (_source == 2302)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_GENERAL_POLICY_ERROR;
                }
                else if (_source == 2303)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_PLAYER_NOT_FOUND;
                }
                else if (_source == 2304)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_CHARACTER_NOT_FOUND;
                }
                else if (_source == 2305)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_UNPROCESSABLE_REQUEST;
                }
                else if (_source == 2306)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_NOT_FOUND;
                }
                else if (_source == 2307)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.ADMIN_SETTING_UPDATE_ERROR;
                }
                else if (_source == 3100)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.NO_MEMBER_TO_REMOVE;
                }
                else if (_source == 3101)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.NOT_A_GUILD_MEMBER;
                }
                else if (_source == 3102)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GUILD_MEMBERSHIP_ERROR;
                }
                else if (_source == 3103)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GUILD_STATUS_ERROR;
                }
                else if (_source == 4000)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.CONTROLLER_COMMAND_FAILED;
                }
                else if (_source == 4001)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.SERVER_FULL;
                }
                else if (_source == 4002)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.SERVER_JOIN_FULL;
                }
                else if (_source == 4003)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.CHARACTER_LIMIT_REACHED;
                }
                else if (_source == 4004)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.CHARACTER_QUEUE_LIMIT_REACHED;
                }
                else if (_source == 4005)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.SERVER_BOGGED_DOWN;
                }
                else if (_source == 4006)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GIFT_SELF_ATTEMPT;
                }
                else if (_source == 4007)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GIFT_FRIEND_ONLY;
                }
                else if (_source == 4008)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.BUG_REPORT_MAX_ATTACHMENTS;
                }
                else if (_source == 4009)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.BUG_REPORT_INVALID_PARAMETERS;
                }
                else if (_source == 4010)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.CHARACTER_DELETION_FAILED_NOT_IN_GUILD;
                }
                else if (_source == 4011)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GIFTING_VALIDATION_FAILED;
                }
                else if (_source == 4012)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GIFTS_SENT_LOG_IS_DISABLED;
                }
                else if (_source == 4013)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.AFFIXING_TO_SELF_NOT_ALLOWED;
                }
                else if (_source == 4014)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.AFFIXING_CHAINABLE_AFFIXABLES_NOT_ALLOWED;
                }
                else if (_source == 4015)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.AFFIXING_ON_NON_CHAINABLE_AFFIXABLES_NOT_ALLOWED;
                }
                else if (_source == 4016)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.AFFIXEE_MUST_BE_SUBLIMINED;
                }
                else if (_source == 4017)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.CANNOT_AFFIX_TRAINED;
                }
                else if (_source == 4018)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.AFFIXING_ENDLESS_CYCLE_NOT_ALLOWED;
                }
                else if (_source == 5000)
                {
                    __enumTmp = global::com.belvora.net.proto.ErrorCodes.GUILD_UPDATE;
                }
                else
                {
                    // Throws for an unknown number, so obj keeps its previous errorCode and flag
                    // and the rest of the message is not read.
                    reader.ThrowEnumException(typeof(global::com.belvora.net.proto.ErrorCodes), _source);
                }

                // If field 1 occurs more than once in the stream, each occurrence overwrites the
                // last, so the final one wins.
                obj.errorCode = __enumTmp;
                // Setting the flag records that the field was present, which makes a later Write
                // emit it again even if its value is the enum default.
                obj.errorCodeSpecified = true;
                // Skips the extension-data step below; only unrecognised field numbers reach it.
                continue;
            }
            else if (num == 2)
            {
                // Same lazy creation and registration as in the field 1 branch.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.ErrorResponse(), reader);
                // Reads the length-delimited field as a string; a repeated field 2 replaces the
                // earlier value.
                var typed_val = reader.ReadString();
                // On a null result the existing errorMessage is left unchanged, yet the flag is
                // still set on the next line.
                if (typed_val != null) obj.errorMessage = typed_val;
                // With the flag set and a non-null message, Write reproduces field 2; with a null
                // message Write still skips it because of its own null check.
                obj.errorMessageSpecified = true;
                continue;
            }
            // Reached for any field number other than 1 or 2; the object is created here too, so a
            // message holding only unknown fields still produces an instance to carry them.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.ErrorResponse(), reader);
            // Consumes the current field from the reader and keeps it on obj, to be written back
            // by AppendExtensionData in Write.
            reader.AppendExtensionData(obj);
        }
        // Ensures a non-null result: when the stream had no fields and no obj was supplied, an
        // empty ErrorResponse with both flags false is returned.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.ErrorResponse(), reader);
        // Returns either the caller's instance with fields merged in or the one created above.
        return obj;
    }

    /// <summary>
    /// Serializes a GenericResponse as field 1 (boolean as varint) and field 2 (message string),
    /// followed by stored extension data. For example success = true with message "ok" and both
    /// flags set yields the bytes 08 01 12 02 6F 6B.
    /// </summary>
    private static void Write(global::com.belvora.net.proto.GenericResponse obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Same exact-type rule as for ErrorResponse: subclasses are refused before anything is
        // written.
        if (obj.GetType() != typeof(global::com.belvora.net.proto.GenericResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::com.belvora.net.proto.GenericResponse), obj.GetType());

        // The flag alone decides emission, so a specified false is still written as 08 00 and
        // reads back as explicitly false rather than absent.
        if (obj.successSpecified)
        {
            var val = obj.success;
            // Header 0x08 (field 1, Variant); the boolean that follows occupies one byte, 0x00 or
            // 0x01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
        }

        // Like errorMessage, the message needs both its flag and a non-null value before the field
        // is written.
        if (obj.messageSpecified)
        {
            var val = obj.message;
            if (val != null)
            {
                // Header 0x12 (field 2, length-delimited), then the length and the UTF-8 bytes of
                // the string.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        // Writes any unknown fields captured by Read after the two known ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a GenericResponse with the same loop as ErrorResponse: headers are read until zero,
    /// fields 1 and 2 fill success and message and set their flags, and any other field is kept as
    /// extension data. A supplied obj is filled in place; otherwise an instance is created on the
    /// first field or at the end.
    /// </summary>
    private static global::com.belvora.net.proto.GenericResponse Read(global::com.belvora.net.proto.GenericResponse obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // Zero from ReadFieldHeader marks the end of the message or stream and stops decoding.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                // Lazily creates and registers the instance before its first field is stored.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.GenericResponse(), reader);
                // protobuf-net decodes the varint as a boolean, with zero meaning false; a
                // repeated field 1 overwrites the earlier value.
                var typed_val = reader.ReadBoolean();
                obj.success = typed_val;
                // Recorded so that a false value round-trips as present instead of being dropped
                // on the next Write.
                obj.successSpecified = true;
                continue;
            }
            else if (num == 2)
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.GenericResponse(), reader);
                // Reads field 2 as a string; the last occurrence in the stream is kept.
                var typed_val = reader.ReadString();
                // A null read leaves the existing message in place while the flag below is still
                // set.
                if (typed_val != null) obj.message = typed_val;
                obj.messageSpecified = true;
                continue;
            }
            // Unrecognised field numbers still create the instance so their data has somewhere to
            // be stored.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.GenericResponse(), reader);
            reader.AppendExtensionData(obj);
        }
        // Guarantees a non-null return even for an empty stream, giving an instance with success
        // false, message unset and both flags false.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belvora.net.proto.GenericResponse(), reader);
        return obj;
    }

}
