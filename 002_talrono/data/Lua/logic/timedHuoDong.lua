-- Timed gift packs. Main.Start runs this file (LuaMGR.dofile("logic/timedHuoDong")) and calls init with Main's
-- object; Main.show calls tryShowLibao when no guide step takes the main page (only then is a pack shown).
-- showMain (logic/main) asks for the pack on offer with reqArrivedLibao (205); resTimedLibao (242) answers TimedGiftInfo
-- {remainSeconds = 1, liBaoKey = 3}; the pack's row (Config/timedGift) gives its name and cost.
timedHuoDong = { shown = {} }

-- a protobuf varint at i of the bytes b: the value and the index after it
function timedHuoDong.varint(b, i)
  local n, s, c = 0, 0
  repeat
    c = b:byte(i)
    n = n | ((c & 0x7f) << s)
    i, s = i + 1, s + 7
  until c < 0x80
  return n, i
end

-- a message of varint fields only, as a table by field number
function timedHuoDong.fields(b)
  local f, i, k = {}, 1
  while i <= #b do
    k, i = timedHuoDong.varint(b, i)
    f[k >> 3], i = timedHuoDong.varint(b, i)
  end
  return f
end

-- the value of a field in the config row of a key (one row a line)
function timedHuoDong.config(key, field)
  return configField("Config/timedGift", key, field)
end

function init(main)
  timedHuoDong.onTimedLibao("")   -- no pack known yet
  lucall.setrec(242, timedHuoDong.onTimedLibao)
end

-- the pack on offer goes to DataManager.libao: lingquAwardKey its key (0: none), allcastZuanshi its cost
function timedHuoDong.onTimedLibao(b)
  local f = timedHuoDong.fields(b)
  local libao = DataManager.libao
  libao.lingquAwardKey = f[3] or 0
  libao.allcastZuanshi = libao.lingquAwardKey > 0 and tonumber(timedHuoDong.config(libao.lingquAwardKey, "cost")) or 0
  DataManager.libao = libao
  timedHuoDong.remain = f[1] or 0
  if timedHuoDong.tried then
    tryShowLibao()
  end
end

-- shows the pack on offer, once a pack; a pack that is still being asked for shows when it comes
function tryShowLibao()
  timedHuoDong.tried = true
  local libao = DataManager.libao
  if libao.lingquAwardKey > 0 and not timedHuoDong.shown[libao.lingquAwardKey] then
    timedHuoDong.shown[libao.lingquAwardKey] = true
    lucall.popOKWindow("限时礼包:" .. timedHuoDong.config(libao.lingquAwardKey, "name") .. " " .. libao.allcastZuanshi
      .. "钻石 剩余" .. math.ceil(timedHuoDong.remain / 60) .. "分钟", nil)
  end
end
