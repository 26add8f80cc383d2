/*
 * Stands in for the native battle library (SanGuoBattle) that Battle.BattleSourceImpl loads with
 * DllImport. Written from that caller: every exported function takes the source handle from
 * DJ_SanGuo_Battle_CreateSource, returns NULL on success or a NUL-terminated error string, and
 * hands serialized messages back by filling the caller's BattleBuffer { data pointer, 64-bit size }.
 * The returned bytes and error strings belong to the source and stay valid until the next call on
 * the same source (BattleSourceImpl copies them out at once).
 *
 * Source types (Battle.BattleSourceDataType):
 *   0 report: replays a serialized SanGuo.Battle.Report. The report's protobuf wire format is
 *     walked by field number; ground info, forms, actions, stats and the report itself are sliced
 *     out of it or assembled from its slices.
 *   1 ground: keeps a serialized SanGuo.Battle.GroundInfo and its forms. Simulating the battle is
 *     not part of this stand-in: asking it for actions, a report, a record or stats is an error.
 *
 * GetNextAction writes a 32-bit Battle.NextActionType through its type pointer and fills the
 * buffer with the message that goes with it: an Action for kNextActionType_Action (0); a FightEnd
 * carrying the match result for kNextActionType_OneFightEnd (2) at the end of every match but the
 * last, which then moves on to the next match's forms; a FightEnd for kNextActionType_AllFightEnd
 * (3) at the end of the last match, repeated on every later call until Rewind.
 */
#include <cstdint>
#include <string>
#include <vector>

namespace {

struct BattleBuffer {
    const uint8_t* data;
    uint64_t size;
};

enum SourceType : uint32_t { kReport = 0, kGround = 1 };

enum NextActionType : int32_t {
    kNextActionType_Action = 0,
    kNextActionType_WaitSkill = 1,
    kNextActionType_OneFightEnd = 2,
    kNextActionType_AllFightEnd = 3,
};

// Wire types of the protobuf encoding.
enum : uint32_t { kVarint = 0, kFixed64 = 1, kLength = 2, kFixed32 = 5 };

struct Slice {
    const uint8_t* data = nullptr;
    size_t size = 0;
};

// Reads one protobuf message field by field; fails on truncated input or group wire types.
class WireReader {
public:
    WireReader(const uint8_t* data, size_t size) : p_(data), end_(data + size) {}
    explicit WireReader(Slice s) : WireReader(s.data, s.size) {}

    bool done() const { return p_ >= end_; }

    bool readVarint(uint64_t& v) {
        v = 0;
        for (int shift = 0; shift < 64; shift += 7) {
            if (p_ >= end_) return false;
            uint8_t b = *p_++;
            v |= uint64_t(b & 0x7f) << shift;
            if (!(b & 0x80)) return true;
        }
        return false;
    }

    // Reads the next field: its number, wire type, varint value or length-delimited bytes.
    bool next(uint32_t& field, uint32_t& wire, uint64_t& value, Slice& bytes) {
        uint64_t key;
        if (!readVarint(key)) return false;
        field = uint32_t(key >> 3);
        wire = uint32_t(key & 7);
        if (field == 0) return false;
        switch (wire) {
        case kVarint:
            return readVarint(value);
        case kFixed64:
            return skip(8);
        case kFixed32:
            return skip(4);
        case kLength: {
            uint64_t len;
            if (!readVarint(len) || len > uint64_t(end_ - p_)) return false;
            bytes.data = p_;
            bytes.size = size_t(len);
            p_ += len;
            return true;
        }
        default:
            return false;
        }
    }

private:
    bool skip(size_t n) {
        if (n > size_t(end_ - p_)) return false;
        p_ += n;
        return true;
    }

    const uint8_t* p_;
    const uint8_t* end_;
};

void putVarint(std::vector<uint8_t>& out, uint64_t v) {
    while (v >= 0x80) {
        out.push_back(uint8_t(v | 0x80));
        v >>= 7;
    }
    out.push_back(uint8_t(v));
}

void putVarintField(std::vector<uint8_t>& out, uint32_t field, uint64_t v) {
    putVarint(out, (uint64_t(field) << 3) | kVarint);
    putVarint(out, v);
}

void putBytesField(std::vector<uint8_t>& out, uint32_t field, Slice s) {
    putVarint(out, (uint64_t(field) << 3) | kLength);
    putVarint(out, s.size);
    out.insert(out.end(), s.data, s.data + s.size);
}

// SanGuo.Battle.Match: forms 2, actions 4, result 5.
struct Match {
    std::vector<Slice> forms;
    std::vector<Slice> actions;
    uint64_t result = 0;
};

// Field numbers of the messages this library reads or writes.
namespace ReportField { enum : uint32_t { matchs = 1, scene_id = 2, units = 5, stats = 7, attack_speed = 8, defend_speed = 9, MaxRound = 10 }; }
namespace MatchField { enum : uint32_t { forms = 2, actions = 4, result = 5 }; }
namespace GroundField { enum : uint32_t { scene_id = 1, units = 2, firstReportSelfForm = 5, enemyForms = 6, attack_speed = 7, defend_speed = 8, MaxRound = 9 }; }
namespace FightEndField { enum : uint32_t { result = 1 }; }

const uint8_t kEmpty = 0;  // data pointer for empty buffers, which the caller must not see as NULL

struct Source {
    uint32_t type = 0;
    std::vector<uint8_t> input;  // the bytes handed to CreateSource, kept for the slices into them
    std::string createError;     // set when the input could not be read; every call returns it
    std::string error;           // the last error returned
    std::vector<uint8_t> out;    // the last buffer handed back

    // report
    std::vector<Match> matches;
    std::vector<Slice> units;
    bool hasStats = false;
    Slice stats;
    uint64_t sceneId = 0, attackSpeed = 0, defendSpeed = 0, maxRound = 0;
    size_t match = 0, action = 0;

    // ground
    Slice selfForm;
    std::vector<Slice> enemyForms;
    std::vector<uint8_t> setSelfForm;
    bool hasSetSelfForm = false;

    const char* fail(const std::string& message) {
        error = message;
        return error.c_str();
    }

    const char* hand(BattleBuffer* buffer) {
        buffer->data = out.empty() ? &kEmpty : out.data();
        buffer->size = out.size();
        return nullptr;
    }

    const char* hand(BattleBuffer* buffer, Slice s) {
        out.assign(s.data, s.data + s.size);
        return hand(buffer);
    }
};

bool readMatch(Slice bytes, Match& m) {
    WireReader r(bytes);
    while (!r.done()) {
        uint32_t field, wire;
        uint64_t value = 0;
        Slice s;
        if (!r.next(field, wire, value, s)) return false;
        if (field == MatchField::forms && wire == kLength) m.forms.push_back(s);
        else if (field == MatchField::actions && wire == kLength) m.actions.push_back(s);
        else if (field == MatchField::result && wire == kVarint) m.result = value;
    }
    return true;
}

bool readReport(Source& src) {
    WireReader r(src.input.data(), src.input.size());
    while (!r.done()) {
        uint32_t field, wire;
        uint64_t value = 0;
        Slice s;
        if (!r.next(field, wire, value, s)) return false;
        if (wire == kLength) {
            if (field == ReportField::matchs) {
                src.matches.emplace_back();
                if (!readMatch(s, src.matches.back())) return false;
            } else if (field == ReportField::units) {
                src.units.push_back(s);
            } else if (field == ReportField::stats) {
                src.hasStats = true;
                src.stats = s;
            }
        } else if (wire == kVarint) {
            if (field == ReportField::scene_id) src.sceneId = value;
            else if (field == ReportField::attack_speed) src.attackSpeed = value;
            else if (field == ReportField::defend_speed) src.defendSpeed = value;
            else if (field == ReportField::MaxRound) src.maxRound = value;
        }
    }
    return true;
}

bool readGround(Source& src) {
    WireReader r(src.input.data(), src.input.size());
    while (!r.done()) {
        uint32_t field, wire;
        uint64_t value = 0;
        Slice s;
        if (!r.next(field, wire, value, s)) return false;
        if (wire != kLength) continue;
        if (field == GroundField::firstReportSelfForm) src.selfForm = s;
        else if (field == GroundField::enemyForms) src.enemyForms.push_back(s);
    }
    return true;
}

// The report's GroundInfo: its scene, units, speeds and round limit, the first match's own form
// and every match's enemy form. A match lists the own form first and the enemy form second.
void buildGroundInfo(const Source& src, std::vector<uint8_t>& out) {
    out.clear();
    if (src.sceneId != 0) putVarintField(out, GroundField::scene_id, src.sceneId);
    for (const Slice& unit : src.units) putBytesField(out, GroundField::units, unit);
    Slice firstSelf;
    if (!src.matches.empty() && !src.matches[0].forms.empty()) firstSelf = src.matches[0].forms[0];
    putBytesField(out, GroundField::firstReportSelfForm, firstSelf);
    for (const Match& m : src.matches) {
        if (m.forms.size() > 1) putBytesField(out, GroundField::enemyForms, m.forms[1]);
    }
    if (src.attackSpeed != 0) putVarintField(out, GroundField::attack_speed, src.attackSpeed);
    if (src.defendSpeed != 0) putVarintField(out, GroundField::defend_speed, src.defendSpeed);
    if (src.maxRound != 0) putVarintField(out, GroundField::MaxRound, src.maxRound);
}

const char* replayForm(Source& src, size_t index, BattleBuffer* buffer) {
    if (src.match >= src.matches.size()) return src.fail("SanGuoBattle: the report has no match");
    const Match& m = src.matches[src.match];
    if (index >= m.forms.size()) return src.fail("SanGuoBattle: the match has no " + std::string(index == 0 ? "own" : "enemy") + " form");
    return src.hand(buffer, m.forms[index]);
}

const char* kNoSource = "SanGuoBattle: no battle source";
const char* kNoSimulation = "SanGuoBattle: this stand-in replays reports only; it does not simulate a battle from its ground";

// Common entry check: a missing source, or the error of a source whose input could not be read.
const char* check(Source* src) {
    if (src == nullptr) return kNoSource;
    if (!src->createError.empty()) return src->fail(src->createError);
    return nullptr;
}

}  // namespace

#define EXPORT __attribute__((visibility("default")))

extern "C" {

EXPORT void* DJ_SanGuo_Battle_CreateSource(uint32_t type, const BattleBuffer* buffer) {
    Source* src = new Source();
    src->type = type;
    if (buffer != nullptr && buffer->data != nullptr && buffer->size > 0) {
        src->input.assign(buffer->data, buffer->data + buffer->size);
    }
    bool ok;
    if (type == kReport) {
        ok = readReport(*src);
    } else if (type == kGround) {
        ok = readGround(*src);
    } else {
        src->createError = "SanGuoBattle: unknown source type " + std::to_string(type);
        return src;
    }
    if (!ok) {
        src->createError = std::string("SanGuoBattle: malformed ") + (type == kReport ? "report" : "ground info");
    }
    return src;
}

EXPORT void DJ_SanGuo_Battle_DeleteSource(void* source) {
    delete static_cast<Source*>(source);
}

EXPORT const char* DJ_SanGuo_Battle_GetGroundInfo(void* source, BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type == kGround) return src->hand(buffer, Slice{src->input.data(), src->input.size()});
    buildGroundInfo(*src, src->out);
    return src->hand(buffer);
}

EXPORT const char* DJ_SanGuo_Battle_GetSelfForm(void* source, BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type == kReport) return replayForm(*src, 0, buffer);
    if (src->hasSetSelfForm) {
        src->out = src->setSelfForm;
        return src->hand(buffer);
    }
    return src->hand(buffer, src->selfForm);
}

EXPORT const char* DJ_SanGuo_Battle_GetEnemyForm(void* source, BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type == kReport) return replayForm(*src, 1, buffer);
    if (src->enemyForms.empty()) return src->fail("SanGuoBattle: the ground has no enemy form");
    return src->hand(buffer, src->enemyForms[0]);
}

EXPORT const char* DJ_SanGuo_Battle_GetNextAction(void* source, int32_t* type, BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type != kReport) return src->fail(kNoSimulation);
    if (src->match < src->matches.size()) {
        const Match& m = src->matches[src->match];
        if (src->action < m.actions.size()) {
            *type = kNextActionType_Action;
            return src->hand(buffer, m.actions[src->action++]);
        }
    }
    src->out.clear();
    uint64_t result = src->match < src->matches.size() ? src->matches[src->match].result : 0;
    if (result != 0) putVarintField(src->out, FightEndField::result, result);
    if (src->match + 1 < src->matches.size()) {
        *type = kNextActionType_OneFightEnd;
        src->match++;
        src->action = 0;
    } else {
        *type = kNextActionType_AllFightEnd;
    }
    return src->hand(buffer);
}

EXPORT const char* DJ_SanGuo_Battle_SetSelfForm(void* source, const BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type == kReport) return src->fail("SanGuoBattle: a replayed report keeps its own forms");
    src->setSelfForm.assign(buffer->data, buffer->data + buffer->size);
    src->hasSetSelfForm = true;
    return nullptr;
}

EXPORT const char* DJ_SanGuo_Battle_SelectSkill(void* source, uint32_t /*unit*/, uint32_t /*skill*/) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type == kReport) return src->fail("SanGuoBattle: a replayed report waits for no skill");
    return src->fail(kNoSimulation);
}

EXPORT const char* DJ_SanGuo_Battle_SetManual(void* source, uint32_t /*unit*/) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type == kReport) return src->fail("SanGuoBattle: units of a replayed report follow the report");
    return src->fail(kNoSimulation);
}

EXPORT const char* DJ_SanGuo_Battle_Rewind(void* source) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    src->match = 0;
    src->action = 0;
    return nullptr;
}

// The record of the player's choices: a replay makes none, so it is empty.
EXPORT const char* DJ_SanGuo_Battle_GetRecord(void* source, BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type != kReport) return src->fail(kNoSimulation);
    src->out.clear();
    return src->hand(buffer);
}

EXPORT const char* DJ_SanGuo_Battle_GetReport(void* source, BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type != kReport) return src->fail(kNoSimulation);
    return src->hand(buffer, Slice{src->input.data(), src->input.size()});
}

// The report's Stats; a report without them gives an empty Stats message.
EXPORT const char* DJ_SanGuo_Battle_GetStats(void* source, BattleBuffer* buffer) {
    Source* src = static_cast<Source*>(source);
    if (const char* err = check(src)) return err;
    if (src->type != kReport) return src->fail(kNoSimulation);
    return src->hand(buffer, src->hasStats ? src->stats : Slice{});
}

// Succeeds for any source whose input could be read: this stand-in has no data version to differ.
EXPORT const char* DJ_SanGuo_Battle_CheckVersion(void* source) {
    return check(static_cast<Source*>(source));
}

}  // extern "C"
