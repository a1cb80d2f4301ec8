-- Bound to the main page (Main's LuaBehaviour, BindLuaFile "logic/main"): Main.show calls showMain with Main's
-- transform each time the main page shows.
function showMain(t)
  -- asks for the timed gift pack on offer (reqArrivedLibao); its answer is shown by tryShowLibao (logic/timedHuoDong)
  lucall.sendMSG(205, "")
end
