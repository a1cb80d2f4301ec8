-- Run by MyUpdateInfo.onUpdateEnd once the update has ended (LuaMGR.dofile("logic/common")).

-- the value of a field in a config table's row of a key (one row a line), as text
function configField(file, key, field)
  for line in lucall.getConfig(file):gmatch("[^\n]+") do
    if line:match('"key":%s*' .. key .. '[,}]') then
      return line:match('"' .. field .. '":%s*"?([^",}]*)')
    end
  end
end

-- The ranking page's description button (FightOrder.btnDes): what the list of the shown tab (1..4) ranks by.
fightdes = {}
fightdes.des = {
  "冲关榜：按通过的关卡数排名",
  "挑战榜：按挑战积分排名，挑战胜利获得积分并提升段位",
  "好感榜：按最高的卡牌等级排名",
  "人气榜：按卡牌获得的人气票排名，使用人气卷为喜欢的卡牌投票",
}
function fightdes.showFightDes(transform, type)
  lucall.popOKWindow(fightdes.des[type], nil)
end
