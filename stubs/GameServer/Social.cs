// Stand-in for the game's server: share red (dividend hamster: 1800/1801/1802), invitations
// (1900/1901), the thousand-yuan fund (2000-2002), win a phone (2100-2102), withdrawals (2400), their
// records (2200) and the withdrawal announcements (2300).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public sealed partial class Server
    {
        // ---- share red

        /// <summary>Fen a day per dividend hamster, as the client counts it ((int)(hamsterIncome*100)).</summary>
        int ShareDayValue => (int)(data.Settings.HamsterIncome * 100);
        int ShareMinuteValue => ShareDayValue / 24 / 60;

        int EffectiveInvites(UserData u) => u.Invites.Count(i => i.Effective);

        /// <summary>Invitation points left today for dividend draws (each table costs bonus_config points).</summary>
        int ShareAvailable(UserData u) => Math.Max(0, EffectiveInvites(u) - u.Day.ShareSpent);

        int ShareCost(int table)
        {
            var cfg = BonusConfig();
            return table >= 101 && table <= 104 ? cfg[table - 100] : 100;
        }

        int ShareSecondsLeft(UserData u) => u.ShareRedEndMs > NowMs ? Seconds(u.ShareRedEndMs - NowMs) : 0;

        /// <summary>The share-red balance already accrued (the part of the last draws still running is not yet).</summary>
        int ShareAccrued(UserData u) => Math.Max(0, u.Bonus - ShareMinuteValue * ShareSecondsLeft(u) / 60);

        JsonNode ShareRedInfo(UserData u)
        {
            u.ShareIncomeByDay.TryGetValue(Yesterday, out int yesterday);
            return Env(new JsonObject
            {
                ["bonusHamster"] = u.ShareDrawsTotal,
                ["hamsterIncome"] = data.Settings.HamsterIncome,
                ["histroyIncome"] = u.ShareIncomeTotal / 100.0,
                ["readyHamster"] = ShareSecondsLeft(u) > 0 ? 1 : 0,
                ["recommendNumToday"] = u.Invites.Count(i => FromMs(i.CreatedMs).ToString("yyyy-MM-dd") == Today),
                ["yesterdayIncome"] = yesterday / 100.0,
            });
        }

        JsonNode ShareRedCountdown(UserData u) => Env(new JsonObject { ["countdown"] = ShareSecondsLeft(u) });

        // 1801 ad/turntable/<101+tier>: a row of that share-red table; its minutes of dividend hamster are paid up front.
        JsonNode LuckDraw(UserData u, int table)
        {
            var rows = TurnRows(table);
            if (rows.Count == 0) return Env(null, 1, "转盘配置缺失");
            int cost = ShareCost(table);
            if (ShareAvailable(u) < cost) return Env(null, 1, "今日有效邀请人数不足");
            var row = Pick(rows, x => Tables.Num(x, 4, 1));
            long minutes = long.TryParse(Tables.Str(row, 2), out long m) ? m : 0;
            int reward = (int)Math.Min(int.MaxValue, minutes * ShareMinuteValue);
            u.Bonus += reward;
            u.ShareIncomeTotal += reward;
            u.ShareIncomeByDay.TryGetValue(Today, out int today);
            u.ShareIncomeByDay[Today] = today + reward;
            u.ShareRedEndMs = Math.Max(NowMs, u.ShareRedEndMs) + minutes * 60000L;
            u.ShareDrawsTotal++;
            u.Day.ShareDraws++;
            u.Day.ShareSpent += cost;
            return Env(new JsonObject
            {
                ["adCount"] = u.Day.AdCount,
                ["index"] = Tables.Int(row, 0),
                ["lastNum"] = u.Bonus,
                ["propId"] = Tables.Int(row, 1),
                ["rewardNum"] = reward,
                ["tableId"] = table,
                ["zhuanpanCount"] = u.Day.ShareDraws,
            });
        }

        // ---- invitations

        JsonNode Invitations(UserData u)
        {
            var list = new JsonArray();
            foreach (var inv in u.Invites.OrderByDescending(i => i.CreatedMs))
            {
                data.Users.TryGetValue(inv.UserId, out var friend);
                list.Add(new JsonObject
                {
                    ["createDate"] = Stamp(FromMs(inv.CreatedMs)),
                    ["userId"] = long.TryParse(inv.UserId, out long id) ? id : 0,
                    ["userName"] = friend?.Nickname,
                    ["userHeadUrl"] = friend == null ? null : HeadUrl(friend),
                    ["effective"] = inv.Effective ? 0 : 1,
                });
            }
            return Env(new JsonObject
            {
                ["friendList"] = list,
                ["bonusTurntableNum"] = ShareAvailable(u),
                ["effInvitationNum"] = EffectiveInvites(u),
                ["totalInvitationNum"] = u.Invites.Count,
            });
        }

        // 1901 invitation/addinvitation/<inviter's user id>: once per invitee, not oneself.
        JsonNode AddInvitation(Req r, UserData u)
        {
            string inviter = Arg(r, 0);
            if (string.IsNullOrEmpty(inviter) || !data.Users.TryGetValue(inviter, out var by)) return Env(null, 1, "邀请人不存在");
            if (inviter == u.Id) return Env(null, 1, "不能邀请自己");
            if (u.InvitedBy != null) return Env(null, 1, "已绑定邀请人");
            u.InvitedBy = inviter;
            by.Invites.Add(new Invite { UserId = u.Id, CreatedMs = NowMs, Effective = true });
            return Env(null);
        }

        // ---- thousand-yuan fund: one ticket per effective invitation, donated tickets share the day's quota

        int FundTickets(UserData u) => Math.Max(0, EffectiveInvites(u) - u.Donations.Sum(d => d.Num));

        JsonNode Fund(UserData u)
        {
            data.FundByDay.TryGetValue(Today, out int today);
            data.FundByDay.TryGetValue(Yesterday, out int yesterday);
            return Env(new JsonObject
            {
                ["todayNum"] = today,
                ["totalNum"] = data.FundDonors.Count,
                ["userNum"] = FundTickets(u),
                ["virNum"] = data.Settings.FundVirtualNum,
                ["yesdayNum"] = yesterday,
            });
        }

        JsonNode Donations(UserData u)
        {
            var list = new JsonArray();
            foreach (var d in u.Donations.OrderByDescending(d => d.Day, StringComparer.Ordinal))
            {
                data.FundByDay.TryGetValue(d.Day, out int all);
                int income = d.Day == Today || all <= 0 ? 0 : (int)((long)data.Settings.FundDailyQuotaFen * d.Num / all);
                list.Add(new JsonObject { ["createDate"] = d.Day, ["donationNum"] = d.Num, ["income"] = income });
            }
            return Env(list);
        }

        // 2002 donation/userdonation/<tickets>
        JsonNode Donate(Req r, UserData u)
        {
            int n = ArgInt(r, 0);
            if (n <= 0 || n > FundTickets(u)) return Env(null, 1, "邀请券不足");
            var d = u.Donations.FirstOrDefault(x => x.Day == Today);
            if (d == null) u.Donations.Add(d = new Donation { Day = Today });
            d.Num += n;
            data.FundByDay.TryGetValue(Today, out int all);
            data.FundByDay[Today] = all + n;
            if (!data.FundDonors.Contains(u.Id)) data.FundDonors.Add(u.Id);
            return Env(null);
        }

        // ---- win a phone: draws come from new big stages (401); sign-in rows and wheel rows from the client's tables

        JsonNode PhoneActivity(UserData u) => Env(new JsonObject
        {
            ["phonePieceCount"] = u.PhonePieces,
            ["redpacketPieceCount"] = u.RedPieces,
            ["signCount"] = u.PhoneSignCount,
            ["signFlag"] = u.PhoneSignDay == Today ? 1 : 0,
            ["turntableCount"] = u.PhoneDrawsLeft,
        });

        // 2101: the next day's row of config_phone_activity_sign pays phone pieces.
        JsonNode PhoneSign(UserData u)
        {
            if (u.PhoneSignDay == Today) return Env(null, 1, "今日已签到");
            var row = tables.Rows("config_phone_activity_sign").FirstOrDefault(x => Tables.Int(x, 0) == u.PhoneSignCount + 1);
            if (row == null) return Env(null, 1, "签到已完成");
            u.PhoneSignCount++;
            u.PhoneSignDay = Today;
            u.PhonePieces += Tables.Int(row, 2);
            return Env(null);
        }

        // 2102: a row of config_phone_activity_turntable; lastNum is the new count of what it paid.
        JsonNode PhoneTurntable(UserData u)
        {
            if (u.PhoneDrawsLeft <= 0) return Env(null, 1, "通关大关卡可获得抽奖次数");
            var rows = tables.Rows("config_phone_activity_turntable");
            if (rows.Count == 0) return Env(null, 1, "转盘配置缺失");
            var row = rows[Random.Next(rows.Count)];
            int prop = Tables.Int(row, 1), amount = Tables.Int(row, 2), last = 0;
            switch (prop)
            {
                case 1: last = u.RedPieces += amount; break;
                case 2: last = u.PhonePieces += amount; break;
                case 3: last = u.Diamond += amount; break;
            }
            u.PhoneDrawsLeft--;
            u.PhoneDrawsUsed++;
            u.Day.PhoneDraws++;
            return Env(new JsonObject
            {
                ["adCount"] = u.Day.AdCount,
                ["index"] = Tables.Int(row, 0),
                ["lastNum"] = last,
                ["propId"] = prop,
                ["rewardNum"] = amount,
            });
        }

        // ---- withdrawals

        // 2400 order/order/<config_cash id>: the tier's amount comes off the red-packet (pickType 0) or share-red (1) balance.
        JsonNode Withdraw(Req r, UserData u)
        {
            int cashId = ArgInt(r, 0, -1);
            var row = tables.Rows("config_cash").FirstOrDefault(x => Tables.Int(x, 0) == cashId);
            if (row == null) return Env(null, 1, "提现项不存在");
            int amount = Tables.Int(row, 1), pickType = Tables.Int(row, 7);
            bool first = Tables.Int(row, 3) == 1;
            var s = data.Settings;
            if (first && u.Orders.Any(o => o.CashId == cashId && o.State != 0)) return Env(null, 10002, "该提现项只能提取一次");
            if (!first && pickType == 0 && s.DailyWithdrawLimit > 0
                && u.Orders.Count(o => !o.First && o.PickType == 0 && o.State != 0 && FromMs(o.CreatedMs).ToString("yyyy-MM-dd") == Today) >= s.DailyWithdrawLimit)
                return Env(null, 10003, "今日已提取过红包");
            if (pickType == 0)
            {
                if (u.RedPacket < amount) return Env(null, 10004, "红包余额不足");
                u.RedPacket -= amount;
            }
            else
            {
                if (ShareAccrued(u) < amount) return Env(null, 10005, "分红余额不足");
                u.Bonus -= amount;
            }
            var order = new Order
            {
                Id = data.NextOrderId++,
                CashId = cashId,
                Amount = amount,
                First = first,
                PickType = pickType,
                State = amount <= s.AutoPayLimitFen ? 2 : 1,
                CreatedMs = NowMs,
            };
            u.Orders.Add(order);
            return Env(new JsonObject { ["orderId"] = order.Id.ToString(), ["state"] = order.State });
        }

        // 2200: the orders of 2400, newest first (red packet and share red apart).
        JsonNode Records(UserData u)
        {
            JsonArray List(int pickType)
            {
                var list = new JsonArray();
                foreach (var o in u.Orders.Where(o => o.PickType == pickType).OrderByDescending(o => o.CreatedMs))
                    list.Add(new JsonObject
                    {
                        ["change_num"] = -o.Amount,
                        ["create_time"] = o.CreatedMs,
                        ["get_type"] = pickType,
                        ["order"] = new JsonObject { ["state"] = o.State, ["id"] = o.CashId },
                    });
                return list;
            }
            return Env(new JsonObject { ["redpacketRecordList"] = List(0), ["bonusRecordList"] = List(1) });
        }

        // 2300: paid withdrawals of the last few minutes by anyone, newest first (the client polls again 5 minutes after the newest).
        JsonNode Announcements()
        {
            long now = NowMs, since = now - data.Settings.AnnounceSeconds * 1000L;
            var list = new JsonArray();
            foreach (var (u, o) in data.Users.Values.SelectMany(u => u.Orders.Select(o => (u, o)))
                         .Where(x => x.o.State == 2 && x.o.CreatedMs >= since).OrderByDescending(x => x.o.CreatedMs).Take(20))
                list.Add(new JsonObject
                {
                    ["announceType"] = data.Settings.AnnounceType,
                    ["createtime"] = o.CreatedMs,
                    ["userNickName"] = u.Nickname,
                    ["nowtime"] = now,
                });
            return Env(list);
        }
    }
}
